/* Stand-in for the native helper library USBDeviceDetection / USBDeviceDetection_x64 (SetupAPI
 * device detection, Windows only). It answers from the device-state file named by
 * WIFI_DEVICE_STATE (format: stubs/wintools/start-wifi.sh), changes it where the real call would
 * change the device, and logs each call to the file given to SetLogFile. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdint.h>

static char logPath[4096];
static char lines[256][512];
static int numLines;

static void logCall(const char *fmt, const char *a, const char *b, int rslt)
{
	FILE *f = logPath[0] ? fopen(logPath, "a") : NULL;
	if (!f) return;
	fprintf(f, "\n        USBDeviceDetection ");
	fprintf(f, fmt, a, b);
	fprintf(f, " -> %d", rslt);
	fclose(f);
}

static int load(void)
{
	const char *path = getenv("WIFI_DEVICE_STATE");
	FILE *f = path ? fopen(path, "r") : NULL;
	numLines = 0;
	if (!f) return 0;
	while (numLines < 256 && fgets(lines[numLines], sizeof lines[0], f))
	{
		lines[numLines][strcspn(lines[numLines], "\r\n")] = 0;
		numLines++;
	}
	fclose(f);
	return 1;
}

static void save(void)
{
	FILE *f = fopen(getenv("WIFI_DEVICE_STATE"), "w");
	for (int i = 0; f && i < numLines; i++) fprintf(f, "%s\n", lines[i]);
	if (f) fclose(f);
}

/* the id of a "net" or "pnp" line, or NULL */
static const char *deviceId(int i, const char *kind)
{
	size_t n = strlen(kind);
	return strncmp(lines[i], kind, n) == 0 && lines[i][n] == ' ' ? lines[i] + n + 1 : NULL;
}

static int sameId(const char *id, const char *want)
{
	size_t n = strlen(want);
	return strncasecmp(id, want, n) == 0 && (id[n] == ' ' || id[n] == 0);
}

static int isDisabled(const char *id)
{
	for (int i = 0; i < numLines; i++)
		if (strncmp(lines[i], "disabled ", 9) == 0 && sameId(id, lines[i] + 9)) return 1;
	return 0;
}

static const char *driver(void)
{
	for (int i = 0; i < numLines; i++)
		if (strncmp(lines[i], "driver ", 7) == 0 && strcmp(lines[i] + 7, "none") != 0) return lines[i] + 7;
	return NULL;
}

/* index of the enabled "net" line for this adapter, or -1 */
static int findAdapter(const char *vid, const char *pid, int isPCI)
{
	char prefix[64];
	snprintf(prefix, sizeof prefix, isPCI ? "PCI\\VEN_%s&DEV_%s" : "USB\\VID_%s&PID_%s", vid, pid);
	for (int i = 0; i < numLines; i++)
	{
		const char *id = deviceId(i, "net");
		if (id && strncasecmp(id, prefix, strlen(prefix)) == 0 && !isDisabled(id)) return i;
	}
	return -1;
}

int SetLogFile(const char *path)
{
	snprintf(logPath, sizeof logPath, "%s", path);
	for (char *c = logPath; *c; c++) if (*c == '\\') *c = '/';
	return 1;
}

/* a network device object exists only while the adapter has its driver */
int CheckDosDevice(const char *vid, const char *pid)
{
	int rslt = load() && (findAdapter(vid, pid, 0) >= 0 || findAdapter(vid, pid, 1) >= 0) && driver();
	logCall("CheckDosDevice(%s, %s)", vid, pid, rslt);
	return rslt;
}

/* removing the device instance unbinds its driver until the next install */
int FindAndRemoveDeviceInstance(int present, const char *vid, const char *pid, int isPCI)
{
	int rslt = load() && findAdapter(vid, pid, isPCI) >= 0;
	for (int i = 0; rslt && i < numLines; i++)
		if (strncmp(lines[i], "driver ", 7) == 0) strcpy(lines[i], "driver none");
	if (rslt) save();
	logCall("FindAndRemoveDeviceInstance(%s, %s)", vid, pid, rslt);
	return rslt;
}

int FindAndRestartDeviceInstance(int present, const char *vid, const char *pid, int isPCI)
{
	int rslt = load() && findAdapter(vid, pid, isPCI) >= 0;
	logCall("FindAndRestartDeviceInstance(%s, %s)", vid, pid, rslt);
	return rslt;
}

/* the driver version of the adapter with this description, as 4 x 16 bits */
uint64_t FindDriverInfoFromDeviceInterfaces(int present, const char *desc)
{
	uint64_t ver = 0;
	unsigned a, b, c, d;
	if (load())
		for (int i = 0; i < numLines; i++)
		{
			const char *id = deviceId(i, "net"), *sp = id ? strchr(id, ' ') : NULL;
			if (sp && strcmp(sp + 1, desc) == 0 && driver() && sscanf(driver(), "%u.%u.%u.%u", &a, &b, &c, &d) == 4)
				ver = (uint64_t)a << 48 | (uint64_t)b << 32 | (uint64_t)c << 16 | d;
		}
	logCall("FindDriverInfoFromDeviceInterfaces(%s)%s", desc, "", ver != 0);
	return ver;
}

int ScanForHardwareChanges(void)
{
	int rslt = load();
	logCall("ScanForHardwareChanges()%s%s", "", "", rslt);
	return rslt;
}

static int findDevice(const char *devInstanceId)
{
	for (int i = 0; i < numLines; i++)
	{
		const char *id = deviceId(i, "net") ? deviceId(i, "net") : deviceId(i, "pnp");
		if (id && sameId(id, devInstanceId)) return i;
	}
	return -1;
}

int IsDeviceInstanceEnabled(const char *devInstanceId)
{
	int rslt = load() && findDevice(devInstanceId) >= 0 && !isDisabled(devInstanceId);
	logCall("IsDeviceInstanceEnabled(%s)%s", devInstanceId, "", rslt);
	return rslt;
}

int DisableDeviceInstance(const char *devInstanceId, int isWin10)
{
	int rslt = load() && findDevice(devInstanceId) >= 0 && numLines < 256;
	if (rslt && !isDisabled(devInstanceId))
	{
		snprintf(lines[numLines++], sizeof lines[0], "disabled %s", devInstanceId);
		save();
	}
	logCall("DisableDeviceInstance(%s)%s", devInstanceId, "", rslt);
	return rslt;
}

int EnableDeviceInstance(const char *devInstanceId)
{
	int rslt = load() && findDevice(devInstanceId) >= 0, n = 0;
	for (int i = 0; rslt && i < numLines; i++)
		if (!(strncmp(lines[i], "disabled ", 9) == 0 && sameId(lines[i] + 9, devInstanceId)))
			memmove(lines[n++], lines[i], sizeof lines[0]);
	if (rslt) { numLines = n; save(); }
	logCall("EnableDeviceInstance(%s)%s", devInstanceId, "", rslt);
	return rslt;
}
