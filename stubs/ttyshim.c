/* Part of the controller stand-in's cable: Mono's SerialPort reads and sets the modem lines of its
   port, which a pseudo-terminal does not have (ioctl fails with ENOTTY). Preloaded with LD_PRELOAD,
   this turns exactly those failures into success (TIOCMGET then reports no lines) and passes every
   other call through. A real serial port needs none of this. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real)(int, unsigned long, void *);
	va_list ap;
	void *arg;
	int r;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real) real = (int (*)(int, unsigned long, void *)) dlsym(RTLD_NEXT, "ioctl");
	r = real(fd, request, arg);
	if (r == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
	{
		if (request == TIOCMGET) *(int *) arg = 0;
		return 0;
	}
	return r;
}
