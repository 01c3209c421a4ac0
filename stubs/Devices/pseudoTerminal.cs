// Stand-in for the serial link to a real device: a Linux pseudo terminal whose slave side is linked
// as COMn in the current directory, so the program (which opens "COMn" relative to its working
// directory under Mono) reaches this process. COMn.name beside the link holds the device name that the
// WMI stand-in reports for the port.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace TalrafenDevices
{
    public class pseudoTerminal : IDisposable
    {
        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern int poll(pollfd[] fds, uint count, int timeout);
        [DllImport("libc", SetLastError = true)] static extern int symlink(string target, string link);

        [StructLayout(LayoutKind.Sequential)]
        struct pollfd { public int fd; public short events; public short revents; }

        const int O_RDWR = 2;
        const int O_NOCTTY = 0x100;
        const short POLLIN = 1;

        private int master;
        private int slave;
        private string linkPath;
        private string namePath;

        public string SlavePath { get; private set; }

        /// <summary>
        /// Opens a raw pseudo terminal and links its slave side as linkName (e.g. "COM5") in directory.
        /// </summary>
        public pseudoTerminal(string directory, string linkName, string deviceName)
        {
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
            {
                throw new IOException("No pseudo terminal available.");
            }
            SlavePath = Marshal.PtrToStringAnsi(ptsname(master));
            makeRaw(master);
            // An open slave keeps the master readable while the program has the port closed.
            slave = open(SlavePath, O_RDWR | O_NOCTTY);
            makeRaw(slave);

            linkPath = Path.Combine(directory, linkName);
            namePath = linkPath + ".name";
            if (File.Exists(linkPath) || Directory.Exists(linkPath) || isLink(linkPath))
            {
                File.Delete(linkPath);
            }
            if (symlink(SlavePath, linkPath) != 0)
            {
                throw new IOException("Cannot link " + linkPath);
            }
            File.WriteAllText(namePath, deviceName + "\n");
        }

        private static bool isLink(string path)
        {
            try { return (File.GetAttributes(path) & FileAttributes.ReparsePoint) != 0; }
            catch { return false; }
        }

        private static void makeRaw(int fd)
        {
            byte[] termios = new byte[256];
            tcgetattr(fd, termios);
            cfmakeraw(termios);
            tcsetattr(fd, 0, termios);
        }

        /// <summary>
        /// Reads what is waiting, waiting up to timeoutMs for the first byte; returns an empty array on timeout.
        /// </summary>
        public byte[] Read(int timeoutMs)
        {
            pollfd[] fds = { new pollfd { fd = master, events = POLLIN } };
            if (poll(fds, 1, timeoutMs) <= 0 || (fds[0].revents & POLLIN) == 0)
            {
                return new byte[0];
            }
            byte[] buffer = new byte[65536];
            long n = (long)read(master, buffer, (IntPtr)buffer.Length);
            if (n <= 0)
            {
                return new byte[0];
            }
            Array.Resize(ref buffer, (int)n);
            return buffer;
        }

        public void Write(byte[] data)
        {
            int offset = 0;
            while (offset < data.Length)
            {
                byte[] chunk = new byte[data.Length - offset];
                Array.Copy(data, offset, chunk, 0, chunk.Length);
                long n = (long)write(master, chunk, (IntPtr)chunk.Length);
                if (n <= 0)
                {
                    throw new IOException("Write to pseudo terminal failed.");
                }
                offset += (int)n;
            }
        }

        public void Dispose()
        {
            try { File.Delete(linkPath); } catch { }
            try { File.Delete(namePath); } catch { }
            close(slave);
            close(master);
        }
    }
}
