/*
 * Stand-in, not the real thing: Linux has no setupapi.dll, hid.dll or kernel32.dll, no mouse to
 * update, and the chip vendor's ISP library (SnxHidLib.DLL) cannot be had here. This library
 * answers the calls of WinAPI.cs and of UpdateFirmware's delegates that the program makes, so its
 * own code runs unchanged. `make` builds it under each name Mono probes for those DllImports and
 * copies it as SnxHidLib.DLL.
 *
 * What is plugged in is read from the text file named by HID_DEVICES (the format is in README.md),
 * afresh at each SetupDiGetClassDevs, CreateFile and SnxISP_StartISP. A successful update writes
 * the loaded firmware to that file's name with ".flash" added.
 */
#include <dlfcn.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef int BOOL;

#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)
#define HIDP_STATUS_SUCCESS 0x00110000
#define FIELDS 11

struct device {
	char path[256];
	unsigned vid, pid, version;
	char product[128], manufacturer[128];
	int input, output, feature;
	char chip[64], password[64];
};

struct device_list {
	int count;
	struct device *devices;
};

/* WinAPI.DeviceInterfaceData; Reserved holds the interface's index in its list. */
struct interface_data {
	int32_t size;
	unsigned char guid[16];
	int32_t flags;
	uintptr_t reserved;
};

/* WinAPI.DeviceInterfaceDetailData: an int and 256 ANSI characters. */
struct detail_data {
	int32_t size;
	char path[256];
};

#pragma pack(push, 1)
struct hidd_attributes {
	int32_t size;
	uint16_t vendor_id, product_id, version;
};

struct hid_caps {
	int16_t usage, usage_page;
	int16_t input_length, output_length, feature_length;
	int16_t rest[27];
};
#pragma pack(pop)

static void keep(char *to, size_t size, const char *text)
{
	snprintf(to, size, "%s", text ? text : "");
}

static void slashes(char *path)
{
	for (; *path; path++)
		if (*path == '\\')
			*path = '/';
}

static struct device_list *read_devices(void)
{
	struct device_list *list = calloc(1, sizeof *list);
	const char *name = getenv("HID_DEVICES");
	FILE *file = name ? fopen(name, "r") : NULL;
	char line[2048];

	while (file && fgets(line, sizeof line, file)) {
		char *field[FIELDS] = { 0 };
		char *at = line;
		struct device *dev;

		line[strcspn(line, "\r\n")] = '\0';
		if (line[0] == '#' || line[0] == '\0')
			continue;
		for (int n = 0; at && n < FIELDS; n++) {
			field[n] = at;
			at = strchr(at, '\t');
			if (at)
				*at++ = '\0';
		}
		for (int n = 0; n < FIELDS; n++)
			if (!field[n])
				field[n] = "";
		list->devices = realloc(list->devices, (list->count + 1) * sizeof *list->devices);
		dev = &list->devices[list->count++];
		keep(dev->path, sizeof dev->path, field[0]);
		dev->vid = strtoul(field[1], NULL, 16);
		dev->pid = strtoul(field[2], NULL, 16);
		dev->version = strtoul(field[3], NULL, 16);
		keep(dev->product, sizeof dev->product, field[4]);
		keep(dev->manufacturer, sizeof dev->manufacturer, field[5]);
		dev->input = atoi(field[6]);
		dev->output = atoi(field[7]);
		dev->feature = atoi(field[8]);
		keep(dev->chip, sizeof dev->chip, field[9]);
		keep(dev->password, sizeof dev->password, field[10]);
	}
	if (file)
		fclose(file);
	return list;
}

static void free_devices(struct device_list *list)
{
	free(list->devices);
	free(list);
}

/* ---- setupapi ---- */

void *SetupDiGetClassDevs(const unsigned char *guid, const char *enumerator, void *parent, uint32_t flags)
{
	return read_devices();
}

int SetupDiDestroyDeviceInfoList(struct device_list *set)
{
	free_devices(set);
	return 1;
}

BOOL SetupDiEnumDeviceInterfaces(struct device_list *set, uint32_t info, const unsigned char *guid,
				 uint32_t index, struct interface_data *data)
{
	if (index >= (uint32_t)set->count)
		return 0;
	memcpy(data->guid, guid, sizeof data->guid);
	data->flags = 1;
	data->reserved = index;
	return 1;
}

/* Without a buffer it only tells the size it needs, and fails, as Windows does. */
BOOL SetupDiGetDeviceInterfaceDetail(struct device_list *set, const struct interface_data *data,
				     struct detail_data *detail, uint32_t size, uint32_t *required, void *info)
{
	const char *path = set->devices[data->reserved].path;
	uint32_t need = offsetof(struct detail_data, path) + strlen(path) + 1;

	*required = need;
	if (!detail || size < need)
		return 0;
	strcpy(detail->path, path);
	return 1;
}

/* ---- kernel32 ---- */

void *CreateFile(const char *name, uint32_t access, uint32_t share, void *security, uint32_t creation,
		 uint32_t attributes, void *template_file)
{
	struct device_list *list = read_devices();
	struct device *handle = INVALID_HANDLE_VALUE;

	for (int i = 0; i < list->count && handle == INVALID_HANDLE_VALUE; i++)
		if (name && strcasecmp(list->devices[i].path, name) == 0) {
			handle = malloc(sizeof *handle);
			*handle = list->devices[i];
		}
	free_devices(list);
	return handle;
}

BOOL CloseHandle(void *handle)
{
	if (!handle || handle == INVALID_HANDLE_VALUE)
		return 0;
	free(handle);
	return 1;
}

void *LoadLibrary(const char *name)
{
	char path[4096];

	keep(path, sizeof path, name);
	slashes(path);
	return dlopen(path, RTLD_NOW);
}

void *GetProcAddress(void *handle, const char *name)
{
	return dlsym(handle, name);
}

/* ---- hid ---- */

static struct device *device_of(void *handle)
{
	return handle && handle != INVALID_HANDLE_VALUE ? handle : NULL;
}

BOOL HidD_GetAttributes(void *handle, struct hidd_attributes *attributes)
{
	struct device *dev = device_of(handle);

	if (!dev)
		return 0;
	attributes->size = sizeof *attributes;
	attributes->vendor_id = dev->vid;
	attributes->product_id = dev->pid;
	attributes->version = dev->version;
	return 1;
}

/* A copy of the device record serves as its preparsed data, until HidD_FreePreparsedData frees it. */
void HidD_GetPreparsedData(void *handle, void **preparsed)
{
	struct device *dev = device_of(handle);

	*preparsed = dev ? malloc(sizeof *dev) : NULL;
	if (*preparsed)
		memcpy(*preparsed, dev, sizeof *dev);
}

BOOL HidD_FreePreparsedData(void *preparsed)
{
	free(preparsed);
	return 1;
}

int32_t HidP_GetCaps(void *preparsed, struct hid_caps *caps)
{
	struct device *dev = preparsed;

	if (!dev)
		return 0;
	memset(caps, 0, sizeof *caps);
	caps->usage = 2;
	caps->usage_page = 1;
	caps->input_length = dev->input;
	caps->output_length = dev->output;
	caps->feature_length = dev->feature;
	return HIDP_STATUS_SUCCESS;
}

/* Writes UTF-8 text as zero-terminated UTF-16, as Windows hands back HID strings. */
static BOOL utf16(const char *text, unsigned char *buffer, uint32_t length)
{
	const unsigned char *at = (const unsigned char *)text;
	uint32_t n = 0;

	if (length < 2)
		return 0;
	while (*at && n + 4 <= length) {
		unsigned c = *at++;

		if (c >= 0xE0 && at[0] && at[1]) {
			c = (c & 0x0F) << 12 | (at[0] & 0x3F) << 6 | (at[1] & 0x3F);
			at += 2;
		} else if (c >= 0xC0 && at[0]) {
			c = (c & 0x1F) << 6 | (at[0] & 0x3F);
			at++;
		}
		buffer[n++] = c & 0xFF;
		buffer[n++] = c >> 8;
	}
	buffer[n] = buffer[n + 1] = 0;
	return 1;
}

BOOL HidD_GetProductString(void *handle, unsigned char *buffer, uint32_t length)
{
	struct device *dev = device_of(handle);

	return dev && utf16(dev->product, buffer, length);
}

BOOL HidD_GetManufacturerString(void *handle, unsigned char *buffer, uint32_t length)
{
	struct device *dev = device_of(handle);

	return dev && utf16(dev->manufacturer, buffer, length);
}

/* ---- the ISP library (SnxHidLib.DLL) ---- */

static int xtal_enable, vendor_id, product_id, error_code, process_pos;
static char chip_name[64], password[64];
static unsigned char *firmware;
static size_t firmware_length;

void SnxISP_SetXtalEnable(BOOL enable) { xtal_enable = enable; }
void SnxISP_SetVendorID(int vid) { vendor_id = vid; }
void SnxISP_SetProductID(int pid) { product_id = pid; }
void SnxISP_SetChipName(const char *name) { keep(chip_name, sizeof chip_name, name); }
void SnxISP_SetPassword(const char *text) { keep(password, sizeof password, text); }
int SnxISP_GetLastErrorCode(void) { return error_code; }
int SnxISP_GetISPProcessPos(void) { return process_pos; }

BOOL SnxISP_LoadBuffer(const unsigned char *data, int length)
{
	firmware_length = length > 0 ? length : 0;
	firmware = realloc(firmware, firmware_length + 1);
	memcpy(firmware, data, firmware_length);
	return 1;
}

void SnxISP_LoadSN8FileData(const char *name)
{
	char path[4096];
	FILE *file;
	long length;

	firmware_length = 0;
	keep(path, sizeof path, name);
	slashes(path);
	file = path[0] ? fopen(path, "rb") : NULL;
	if (!file)
		return;
	fseek(file, 0, SEEK_END);
	length = ftell(file);
	rewind(file);
	if (length > 0) {
		firmware = realloc(firmware, length);
		firmware_length = fread(firmware, 1, length, file);
	}
	fclose(file);
}

int SnxISP_GetSN8CheckSum(void)
{
	unsigned sum = 0;

	for (size_t i = 0; i < firmware_length; i++)
		sum += firmware[i];
	return sum & 0xFFFF;
}

/* Returns the FWERRCODE index for writing the firmware to the ".flash" file. */
static int flash(void)
{
	char name[4096];
	FILE *file;

	snprintf(name, sizeof name, "%s.flash", getenv("HID_DEVICES"));
	file = fopen(name, "wb");
	if (!file)
		return 27;
	fwrite(firmware, 1, firmware_length, file);
	fclose(file);
	process_pos = 100;
	return 24;
}

void SnxISP_StartISP(void)
{
	struct device_list *list = read_devices();
	struct device *dev = NULL;
	int vendor_found = 0;

	process_pos = 0;
	for (int i = 0; i < list->count && !dev; i++)
		if ((int)list->devices[i].vid == vendor_id) {
			vendor_found = 1;
			if ((int)list->devices[i].pid == product_id)
				dev = &list->devices[i];
		}
	if (strlen(password) != 8)
		error_code = 1;
	else if (list->count == 0)
		error_code = 7;
	else if (!vendor_found)
		error_code = 2;
	else if (!dev)
		error_code = 3;
	else if (strcmp(chip_name, dev->chip) != 0)
		error_code = 4;
	else if (strcmp(password, dev->password) != 0)
		error_code = 14;
	else if (firmware_length == 0)
		error_code = 5;
	else
		error_code = flash();
	free_devices(list);
}
