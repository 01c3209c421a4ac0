/* Stand-in for a real serial port's modem-control and serial-info ioctls: a pseudo terminal (the
 * device stand-ins' COMn links) answers TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC and TIOCGSERIAL/
 * TIOCSSERIAL with ENOTTY, which makes Mono's SerialPort.Open fail. Loaded with LD_PRELOAD, this
 * turns those failures into success so Mono can open the link like a serial port.
 * Build: gcc -shared -fPIC -O2 -o ptyshim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <linux/serial.h>
typedef int (*ioctl_fn)(int, unsigned long, ...);
int ioctl(int fd, unsigned long req, ...) {
    static ioctl_fn real = 0; va_list ap; void *arg;
    va_start(ap, req); arg = va_arg(ap, void *); va_end(ap);
    if (!real) real = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, req, arg);
    if (r == -1 && errno == ENOTTY &&
        (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
        if (req == TIOCMGET && arg) *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        errno = 0; return 0;
    }
    if (r == -1 && errno == ENOTTY && (req == TIOCGSERIAL || req == TIOCSSERIAL)) {
        if (req == TIOCGSERIAL && arg) { memset(arg, 0, sizeof(struct serial_struct)); ((struct serial_struct *)arg)->baud_base = 115200; }
        errno = 0; return 0;
    }
    return r;
}
