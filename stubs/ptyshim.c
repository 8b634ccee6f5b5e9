/*
 * Stand-in for the modem lines of a real serial port (RTS/CTS/DTR/DSR), for a
 * sensor on a socat pty. Preloaded (LD_PRELOAD) into mono, it lets Mono 6.8's
 * SerialPort open a pty: since Linux 5.13 a pty answers ENOTTY to
 * TIOCMGET/TIOCMSET, and Mono takes only EINVAL as "no modem lines". Where such
 * a call fails with ENOTTY on a terminal, it succeeds here with no lines set.
 * Nothing else changes.
 * Build: gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (real_ioctl == NULL)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET) && isatty(fd)) {
        if (request == TIOCMGET && arg != NULL)
            *(int *)arg = 0;
        errno = 0;
        ret = 0;
    }
    return ret;
}
