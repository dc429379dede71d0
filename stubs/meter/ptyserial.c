/* Part of the meter stand-in (stubs/meter): loaded with LD_PRELOAD into the programs, it lets
 * Mono's SerialPort behave on the pseudo-terminal that plays the meter the way the code expects
 * of Windows.
 * - ioctl: a pty has no modem lines, so TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC fail with ENOTTY and
 *   SerialPort.Open (DtrEnable/RtsEnable) fails; they report success instead (TIOCMGET reads 0).
 * - poll: Mono's ReadExisting reads BytesToRead bytes, but first polls the port with the read
 *   timeout (infinite by default), so with nothing waiting it blocks until a byte comes, where
 *   Windows returns "" at once. A one-descriptor POLLIN poll with infinite timeout on a terminal
 *   that has 0 bytes waiting therefore returns ready at once; the read of 0 bytes then gives "".
 * - tcsetattr: a pty ignores parity and character size (7E1), and glibc then reports EINVAL when
 *   nothing else changed, as when a port is opened again with the same settings; a serial port
 *   takes them, so on a pty slave (/dev/pts/N) that EINVAL becomes success.
 * Every other call is passed on unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <poll.h>
#include <stdarg.h>
#include <stdio.h>
#include <string.h>
#include <termios.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int (*real_ioctl)(int, unsigned long, ...);

int ioctl(int fd, unsigned long request, ...)
{
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET) *(int *)arg = 0;
        return 0;
    }
    return result;
}

int poll(struct pollfd *fds, nfds_t nfds, int timeout)
{
    static int (*real_poll)(struct pollfd *, nfds_t, int);
    if (!real_poll) real_poll = (int (*)(struct pollfd *, nfds_t, int))dlsym(RTLD_NEXT, "poll");
    int waiting = -1;
    if (nfds == 1 && timeout < 0 && fds[0].events == POLLIN && isatty(fds[0].fd) &&
        ioctl(fds[0].fd, FIONREAD, &waiting) == 0 && waiting == 0) {
        fds[0].revents = POLLIN;
        return 1;
    }
    return real_poll(fds, nfds, timeout);
}

int tcsetattr(int fd, int action, const struct termios *settings)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    if (!real_tcsetattr) real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    int result = real_tcsetattr(fd, action, settings);
    if (result == -1 && errno == EINVAL) {
        char link[64], path[64] = "";
        snprintf(link, sizeof link, "/proc/self/fd/%d", fd);
        if (readlink(link, path, sizeof path - 1) > 0 && strncmp(path, "/dev/pts/", 9) == 0) return 0;
    }
    return result;
}
