/* Stand-in for Windows' kernel32.dll, which Mono does not have: only Sleep, which
   RunOnInstall calls. Built into libkernel32.so beside RunOnInstall.exe. */
#include <unistd.h>

void Sleep(unsigned int dwMilliseconds)
{
    usleep(dwMilliseconds * 1000);
}
