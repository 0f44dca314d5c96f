/* Part of the stand-in for the MPC6000 laser power supply hardware (stubs/laser), for running and
 * testing the program on machines without one.
 *
 * Mono 6.8's SerialPort.Open sets DTR/RTS with the TIOCMGET/TIOCMSET ioctls, which a
 * pseudo-terminal rejects (ENOTTY on Linux >= 5.13, EINVAL before), so Open throws "Inappropriate
 * ioctl for device" on the socat link (fixed in Mono 6.12, see mono/mono#21203). Preloaded into
 * the program (LD_PRELOAD=.../libptyserial.so mono Program.exe), this makes those modem-line
 * ioctls succeed on a terminal that has no modem lines; every other ioctl is passed through. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    int saved = errno;
    int result = real_ioctl(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL) && isatty(fd) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET && arg)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        errno = saved;
        return 0;
    }
    return result;
}
