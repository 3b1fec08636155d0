/* Stand-in for the Windows version: Mono reports the kernel release as Environment.OSVersion, so
 * this LD_PRELOAD shim reports WINDOWS_VERSION instead (start-wifi.sh: 6.2.9200, what Windows 10
 * reports to a program without a Windows 10 manifest; 6.1.7601 is Windows 7). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/utsname.h>

int uname(struct utsname *buf)
{
	int (*real)(struct utsname *) = (int (*)(struct utsname *))dlsym(RTLD_NEXT, "uname");
	int rslt = real(buf);
	const char *ver = getenv("WINDOWS_VERSION");
	if (rslt == 0 && ver) snprintf(buf->release, sizeof buf->release, "%s", ver);
	return rslt;
}
