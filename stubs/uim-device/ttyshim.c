/*
 * STAND-IN for the modem lines of a serial port, preloaded (LD_PRELOAD) into Mono for the UIM
 * device stand-in. Mono's SerialPort.Open sets DTR with a modem ioctl that a pty refuses with
 * ENOTTY; on a pty this shim makes TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC succeed on a kept set
 * of line bits. Every other call goes to the real ioctl.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stdio.h>
#include <string.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int modem_bits = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

static int is_pty(int fd)
{
    char link[64], target[256];
    ssize_t n;
    snprintf(link, sizeof link, "/proc/self/fd/%d", fd);
    n = readlink(link, target, sizeof target - 1);
    if (n < 0)
        return 0;
    target[n] = '\0';
    return strncmp(target, "/dev/pts/", 9) == 0;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...) = NULL;
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (real_ioctl == NULL)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result == 0 || errno != ENOTTY || !is_pty(fd))
        return result;

    switch (request) {
    case TIOCMGET: *(int *)arg = modem_bits; return 0;
    case TIOCMSET: modem_bits = *(int *)arg; return 0;
    case TIOCMBIS: modem_bits |= *(int *)arg; return 0;
    case TIOCMBIC: modem_bits &= ~*(int *)arg; return 0;
    default: return result;
    }
}
