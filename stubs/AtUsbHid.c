/*
 * Stand-in for the vendor's native AtUsbHid.dll and the USB unit behind it, for running the
 * control panel where neither can be had. It keeps one simulated unit in memory and answers the
 * eight calls that src/AtmelHIDwrapper.cs makes as the unit does: product query, firmware
 * upload, channel settings and 6440 file upload. The unit is set by environment variables, read
 * at every findHidDevice: ATUSBHID_PRODUCT (default 2), ATUSBHID_VERSION (major.minor.minor,
 * default 1.0.0), ATUSBHID_CHANNELS (1 to 6, default 2) and ATUSBHID_UNPLUGGED (non-empty: no
 * unit). Each finished command or transfer is told in one line on standard error.
 * Built with: gcc -shared -fPIC -o libAtUsbHid.so AtUsbHid.c
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define REPORT 64
#define PAGE_DATA 264
#define PAGE_REPORTS 5
#define MAX_CHANNELS 6
#define MAX_ANSWERS 8

enum mode { COMMANDS, FIRMWARE_PAGES, BLOCKS_6440 };

static int open_, product, major, minor1, minor2, channels;
static unsigned char answers[MAX_ANSWERS][REPORT];
static int answer_count;
static unsigned char settings[MAX_CHANNELS][REPORT];
static int settings_fill[MAX_CHANNELS];

static enum mode mode;
static int remaining, received, pages_ok;
static unsigned char page[PAGE_REPORTS * REPORT];
static int page_reports;
static unsigned short data_crc, header_crc;
static unsigned char header_major, header_minor;

static unsigned short crc16(const unsigned char *data, int length, unsigned short seed)
{
    unsigned short crc = seed;
    for (int i = 0; i < length; i++) {
        crc ^= (unsigned short)(data[i] << 8);
        for (int bit = 0; bit < 8; bit++)
            crc = (crc & 0x8000) ? (unsigned short)((crc << 1) ^ 0x1021) : (unsigned short)(crc << 1);
    }
    return crc;
}

static int env_int(const char *name, int fallback)
{
    const char *value = getenv(name);
    return value && *value ? atoi(value) : fallback;
}

static void answer(const unsigned char *report)
{
    if (answer_count < MAX_ANSWERS)
        memcpy(answers[answer_count++], report, REPORT);
}

int findHidDevice(unsigned int vendorId, unsigned int productId)
{
    const char *unplugged = getenv("ATUSBHID_UNPLUGGED");
    const char *version = getenv("ATUSBHID_VERSION");
    open_ = vendorId == 1003 && productId == 8211 && !(unplugged && *unplugged);
    answer_count = 0;
    mode = COMMANDS;
    product = env_int("ATUSBHID_PRODUCT", 2);
    channels = env_int("ATUSBHID_CHANNELS", 2);
    if (channels < 1 || channels > MAX_CHANNELS)
        channels = 2;
    major = 1;
    minor1 = minor2 = 0;
    if (version && *version)
        sscanf(version, "%d.%d.%d", &major, &minor1, &minor2);
    return open_;
}

void closeDevice(void)
{
    open_ = 0;
    answer_count = 0;
}

int getOutputReportLength(void) { return REPORT; }
int getInputReportLength(void) { return REPORT; }
int getFeatureReportLength(void) { return REPORT; }
int setFeature(unsigned char *data) { (void)data; return 1; }

int readData(unsigned char *data)
{
    if (!open_ || answer_count == 0)
        return 0;
    memcpy(data, answers[0], REPORT);
    memmove(answers[0], answers[1], (size_t)(--answer_count) * REPORT);
    return 1;
}

static void firmware_done(void)
{
    int held = pages_ok && data_crc == header_crc;
    if (held) {
        char version[16];
        snprintf(version, sizeof version, "%d.%d.%d", header_major, header_minor >> 4, header_minor & 0x0F);
        setenv("ATUSBHID_VERSION", version, 1);
    }
    fprintf(stderr, "AtUsbHid stand-in: firmware upload, %d pages, CRCs %s\n", received, held ? "held" : "failed");
    mode = COMMANDS;
}

static void firmware_report(const unsigned char *report)
{
    memcpy(page + page_reports * REPORT, report, REPORT);
    if (++page_reports < PAGE_REPORTS)
        return;
    page_reports = 0;
    unsigned short crc = crc16(page, PAGE_DATA + 2, 0);
    if ((page[PAGE_DATA] << 8 | page[PAGE_DATA + 1]) != received
        || (page[PAGE_DATA + 2] << 8 | page[PAGE_DATA + 3]) != crc)
        pages_ok = 0;
    data_crc = crc16(page, PAGE_DATA, data_crc);
    received++;
    if (--remaining == 0)
        firmware_done();
}

static void serial_data(const unsigned char *report)
{
    int channel = report[5], length = report[6];
    unsigned char reply[REPORT] = { 0 };
    if (channel >= MAX_CHANNELS || length > REPORT - 7)
        return;
    if (length == 1 && report[7] == 0xF1) {
        memcpy(reply, settings[channel], REPORT);
        reply[0] = 0xFF;
        reply[1] = (unsigned char)(channels - 1);
        reply[REPORT - 1] = 0xF2;
        answer(reply);
        fprintf(stderr, "AtUsbHid stand-in: settings of channel %d answered\n", channel);
    } else if (length == 1 && report[7] == 0xF3) {
        fprintf(stderr, "AtUsbHid stand-in: slaves resynced\n");
    } else {
        for (int i = 0; i < length; i++) {
            settings[channel][settings_fill[channel]++] = report[7 + i];
            if (settings_fill[channel] == REPORT) {
                settings_fill[channel] = 0;
                fprintf(stderr, "AtUsbHid stand-in: settings of channel %d stored\n", channel);
            }
        }
    }
}

static void command(const unsigned char *report)
{
    unsigned char reply[REPORT] = { 0 };
    if (report[0] != 0x99 || report[1] != 0xAA || report[2] != 0x66 || report[3] != 0x55)
        return;
    reply[4] = (unsigned char)product;
    switch (report[4]) {
    case 0:
        reply[5] = (unsigned char)major;
        reply[6] = (unsigned char)minor1;
        reply[7] = (unsigned char)minor2;
        answer(reply);
        fprintf(stderr, "AtUsbHid stand-in: product %d, version %d.%d.%d answered\n", product, major, minor1, minor2);
        break;
    case 1:
        answer(reply);
        if (report[7] != product) {
            fprintf(stderr, "AtUsbHid stand-in: firmware for product %d refused\n", report[7]);
            break;
        }
        header_major = report[5];
        header_minor = report[6];
        remaining = report[11] << 8 | report[12];
        header_crc = (unsigned short)(report[13] << 8 | report[14]);
        data_crc = 0;
        received = page_reports = 0;
        pages_ok = 1;
        mode = FIRMWARE_PAGES;
        if (remaining == 0)
            firmware_done();
        break;
    case 3:
        serial_data(report);
        break;
    case 4:
        answer(reply);
        remaining = report[5] * 64 + report[6];
        received = 0;
        mode = BLOCKS_6440;
        if (remaining == 0)
            mode = COMMANDS;
        break;
    }
}

int writeData(unsigned char *data)
{
    if (!open_)
        return 0;
    if (mode == FIRMWARE_PAGES) {
        firmware_report(data);
    } else if (mode == BLOCKS_6440) {
        received++;
        if (--remaining == 0) {
            fprintf(stderr, "AtUsbHid stand-in: 6440 file upload, %d blocks\n", received);
            mode = COMMANDS;
        }
    } else {
        command(data);
    }
    return 1;
}
