/* Stand-in for the Windows sound device (winmm.dll's PlaySound), which Mono does not have.
   Instead of playing, it writes what it is given to the file that the environment variable
   PLAYSOUND_OUT names, when it is set: with SND_MEMORY the whole WAV image (its RIFF length
   + 8 bytes), otherwise the file or sound event name. Built into libwinmm.so beside
   PokerParty.exe. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

#define SND_MEMORY 0x0004

int PlaySound(const char *pszSound, int hmod, int flags)
{
    const char *out = getenv("PLAYSOUND_OUT");
    FILE *f;
    size_t length;

    if (out == NULL || pszSound == NULL)
        return 1;
    if (flags & SND_MEMORY)
    {
        uint32_t riff;
        memcpy(&riff, pszSound + 4, 4);
        length = riff + 8;
    }
    else
        length = strlen(pszSound);
    f = fopen(out, "wb");
    if (f == NULL)
        return 0;
    fwrite(pszSound, 1, length, f);
    fclose(f);
    return 1;
}
