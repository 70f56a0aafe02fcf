/*
 * Stand-in for the modem lines of a serial port, for the MT4007 stand-in (stubs/mt4007.py). That
 * stand-in is a pseudo-terminal, and a pseudo-terminal has no RTS, DTR or CTS: Mono's SerialPort
 * sets RTS when it opens a port and fails with "Inappropriate ioctl for device". Preloaded into
 * the program (LD_PRELOAD), this library answers the modem-line ioctls on a terminal that lacks
 * them as a serial port would, keeping the lines the program set. Bytes written to such a
 * terminal are at once with the other end, as sent bytes are on a serial line, so a flush of
 * output there (the program's DiscardOutBuffer) keeps them instead of dropping what the stand-in
 * has not read yet. Every other call, and every real serial port, goes to the C library unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

typedef int (*IoctlFunc) (int fd, unsigned long request, ...);

static int lines = 0;
static IoctlFunc real = NULL;

int ioctl (int fd, unsigned long request, ...)
{
	va_list ap;
	void *arg;
	int result;

	va_start (ap, request);
	arg = va_arg (ap, void *);
	va_end (ap);
	if (real == NULL)
		real = (IoctlFunc) dlsym (RTLD_NEXT, "ioctl");
	result = real (fd, request, arg);
	if (result != -1 || errno != ENOTTY || !isatty (fd))
		return result;
	switch (request) {
	case TIOCMGET:
		*(int *) arg = lines;
		return 0;
	case TIOCMSET:
		lines = *(int *) arg;
		return 0;
	case TIOCMBIS:
		lines |= *(int *) arg;
		return 0;
	case TIOCMBIC:
		lines &= ~*(int *) arg;
		return 0;
	}
	return result;
}

int tcflush (int fd, int queue)
{
	static int (*realFlush) (int fd, int queue) = NULL;
	int probe;

	if (realFlush == NULL)
		realFlush = (int (*) (int, int)) dlsym (RTLD_NEXT, "tcflush");
	if (real == NULL)
		real = (IoctlFunc) dlsym (RTLD_NEXT, "ioctl");
	if (queue != TCIFLUSH && real (fd, TIOCMGET, &probe) == -1 && errno == ENOTTY && isatty (fd)) {
		if (queue == TCOFLUSH)
			return 0;
		queue = TCIFLUSH;
	}
	return realFlush (fd, queue);
}
