using System;
using System.Runtime.InteropServices;
using System.Threading;

public class Sound
{
    private enum SND : int
    {
        SND_SYNC = 0x0000,       /* play synchronously (default) */
        SND_ASYNC = 0x0001,       /* play asynchronously */
        SND_NODEFAULT = 0x0002,       /* silence (!default) if sound not found */
        SND_MEMORY = 0x0004,       /* pszSound points to a memory file */
        SND_LOOP = 0x0008,       /* loop the sound until next sndPlaySound */
        SND_NOSTOP = 0x0010,       /* don't stop any currently playing sound */
        SND_NOWAIT = 0x00002000, /* don't wait if the driver is busy */
        SND_ALIAS = 0x00010000, /* name is a registry alias */
        SND_ALIAS_ID = 0x00110000, /* alias is a predefined ID */
        SND_FILENAME = 0x00020000, /* name is file name */
        SND_RESOURCE = 0x00040004, /* name is resource name or atom */
        SND_PURGE = 0x40,
        SND_APPLICATION = 0x80, /* look for application specific association */
    }

    [DllImport("winmm.dll", CharSet = CharSet.Auto)]
    private static extern int PlaySound(
        string pszSound,
        int hmod,
        int flags);

    [DllImport("winmm.dll", CharSet = CharSet.Auto)]
    private static extern int PlaySound(
        IntPtr pszSound,
        int hmod,
        int flags);

    public static void Play(byte[] buffer)
    {
        new SoundThread(buffer);
    }

    class SoundThread
    {
        public byte[] buffer = null;

        public SoundThread(byte[] buf)
        {
            buffer = buf;
            // Each call starts a new thread, so the wait for the sound in PlayInternal never blocks
            // the caller.
            Thread t = new Thread(new ThreadStart(Execute));
            t.Start();
        }

        private void Execute()
        {
            Sound.PlayInternal(this.buffer);
        }
    }

    private static void PlayInternal(byte[] buffer)
    {
        try
        {
            // The buffer is pinned so the collector cannot move or free it while the SND_MEMORY
            // playback reads it; the pin is released only after the sound has ended.
            GCHandle h = GCHandle.Alloc(buffer, GCHandleType.Pinned);

            try
            {
                IntPtr ptrData = h.AddrOfPinnedObject();

                if (ptrData != IntPtr.Zero)
                {
                    // SND_SYNC returns only when the sound has ended, however long it lasts, so
                    // the buffer stays pinned while it is being played.
                    PlaySound(h.AddrOfPinnedObject(),
                        0, (int)(SND.SND_SYNC | SND.SND_MEMORY));
                }				
            }
            finally
            {
                // Freeing the handle unpins the buffer once the sound has finished reading it.
                h.Free();
            }
        }
        catch (Exception e)
        {
            // Silence the sound...
        }
    }

    /// <summary>
    /// The caller owns the memory behind the pointer and must keep it valid until playback ends,
    /// because SND_ASYNC returns before the sound finishes.
    /// </summary>
    public static void Play(IntPtr pointer)
    {
        try
        {
            // Play it, and exit without waiting for any reason.
            PlaySound(pointer, 0,
                (int)(SND.SND_MEMORY | SND.SND_ASYNC | SND.SND_NOWAIT));
        }
        catch (Exception e)
        {
            // Silence the sound...
        }
    }

    public static void Play(String fileName)
    {
        try
        {
            // SND_NOWAIT returns without playing if the driver is busy, so an alert can be
            // skipped.
            PlaySound(fileName, 0,
                (int)(SND.SND_FILENAME | SND.SND_ASYNC | SND.SND_NOWAIT));
        }
        catch (Exception e)
        {
            // Silence the sound...
        }
    }

    public static void PlayEvent(String soundEventName)
    {
        try
        {
            // SND_ALIAS looks the name up as a registry sound event rather than as a file.
            PlaySound(soundEventName, 0,
                (int)(SND.SND_ALIAS | SND.SND_ASYNC | SND.SND_NOWAIT));
        }
        catch (Exception e)
        {
            // Silence the sound...
        }
    }
}
