/*
 * Stand-in glue for the serial link check, not part of the program: an LD_PRELOAD library that
 * lets Mono's SerialPort open a pseudo-terminal (socat pty) in place of a real COM port.
 * A pty refuses the modem-line ioctls TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC with ENOTTY; this
 * answers those four with success (TIOCMGET reads no lines set) and passes every other call on.
 *   gcc -shared -fPIC -o /tmp/ptyioctl.so stubs/ptyioctl.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
