/*
 * Stand-in for the USB2ANY adapter's native driver (USB2ANY.dll) and the adapter behind it, which
 * these machines lack. It holds exactly the functions that USB2ANY.cs declares. Built into
 * libUSB2ANY.so, which Mono loads for [DllImport("USB2ANY.dll")].
 *
 * One adapter is plugged in; the environment variable USB2ANY_CONTROLLERS sets how many.
 * Its I2C bus holds one in-memory file of 256 registers for each 7-bit device address; an
 * address above 0x7F is not acknowledged.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define HANDLE 1
#define ERR_NOT_OPEN -10
#define ERR_NO_ACK -20
#define ERR_BAD_PARAMETER -30

static unsigned char bus[128][256];
static int opened;
static int i2cSpeed, i2cPullUps;
static int power3v3, power5v;

static int controllers(void)
{
    const char *count = getenv("USB2ANY_CONTROLLERS");
    return count ? atoi(count) : 1;
}

static int isOpen(int handle)
{
    return opened && handle == HANDLE;
}

/* Checks the handle and the device address, and gives the status to return, 0 when both hold. */
static int busStatus(int handle, unsigned short devaddress)
{
    if (!isOpen(handle))
        return ERR_NOT_OPEN;
    return devaddress > 0x7F ? ERR_NO_ACK : 0;
}

int u2aFindControllers(void)
{
    return controllers();
}

int u2aGetSerialNumber(int index, unsigned char *serial)
{
    char text[17];
    if (index < 0 || index >= controllers())
        return ERR_BAD_PARAMETER;
    snprintf(text, sizeof text, "STUB%012d", index);
    memcpy(serial, text, 16);
    return index;
}

const char *u2aGetStatusText(int code, char *buffer, int bufsize)
{
    const char *text;
    switch (code)
    {
    case 0: text = "No error"; break;
    case ERR_NOT_OPEN: text = "Adapter not open"; break;
    case ERR_NO_ACK: text = "I2C device did not acknowledge"; break;
    case ERR_BAD_PARAMETER: text = "Invalid parameter"; break;
    default: text = "Unknown status"; break;
    }
    if (buffer != NULL && bufsize > 0)
        snprintf(buffer, bufsize, "%s", text);
    /* The returned text stays the driver's own; the caller must not free it. */
    return text;
}

int u2aOpen(unsigned char *serial)
{
    if (controllers() < 1 || memcmp(serial, "STUB", 4) != 0)
        return ERR_BAD_PARAMETER;
    opened = 1;
    return HANDLE;
}

int u2aClose(int handle)
{
    if (!isOpen(handle))
        return ERR_NOT_OPEN;
    opened = 0;
    return 0;
}

int u2aI2C_Control(int handle, int speed, int addressLength, int pullUps)
{
    if (!isOpen(handle))
        return ERR_NOT_OPEN;
    if (speed < 0 || speed > 2)
        return ERR_BAD_PARAMETER;
    i2cSpeed = speed;
    i2cPullUps = pullUps;
    return 0;
}

int u2aFirmwareVersion_Read(int handle, unsigned char *buffer, int buffersize)
{
    static const unsigned char version[4] = { 2, 7, 0, 1 };
    if (!isOpen(handle))
        return ERR_NOT_OPEN;
    if (buffersize < 4)
        return ERR_BAD_PARAMETER;
    memcpy(buffer, version, 4);
    return 4;
}

int u2aPower_WriteControl(int handle, int power3v3on, int power5von)
{
    if (!isOpen(handle))
        return ERR_NOT_OPEN;
    power3v3 = power3v3on;
    power5v = power5von;
    return 0;
}

/* Bit 1 tells the 3.3 V rail is on, bit 0 the 5 V rail. */
int u2aPower_ReadStatus(int handle)
{
    if (!isOpen(handle))
        return ERR_NOT_OPEN;
    return (power3v3 ? 2 : 0) | (power5v ? 1 : 0);
}

int u2aI2C_RegisterRead(int handle, unsigned short devaddress, unsigned char regaddress)
{
    int status = busStatus(handle, devaddress);
    return status ? status : bus[devaddress][regaddress];
}

int u2aI2C_RegisterWrite(int handle, unsigned short devaddress, unsigned char regaddress, unsigned char data)
{
    int status = busStatus(handle, devaddress);
    if (status == 0)
        bus[devaddress][regaddress] = data;
    return status;
}

/* Register addresses count on from the start and wrap after 0xFF. */
static int readRegisters(int handle, unsigned short devaddress, int start, int count, unsigned char *data)
{
    int i, status = busStatus(handle, devaddress);
    if (status)
        return status;
    for (i = 0; i < count; i++)
        data[i] = bus[devaddress][(start + i) & 0xFF];
    return count;
}

int u2aI2C_MultiRegisterRead(int handle, unsigned short devaddress, unsigned char startregaddress, unsigned char nrdata, unsigned char *data)
{
    return readRegisters(handle, devaddress, startregaddress, nrdata, data);
}

int u2aI2C_MultiRegisterWrite(int handle, unsigned short devaddress, unsigned char startregaddress, unsigned char nrdata, unsigned char *data)
{
    int i, status = busStatus(handle, devaddress);
    if (status)
        return status;
    for (i = 0; i < nrdata; i++)
        bus[devaddress][(startregaddress + i) & 0xFF] = data[i];
    return 0;
}

/* Reads from the internal (register) address; its size in bytes changes nothing here. */
int u2aI2C_InternalRead(int handle, unsigned short devaddress, unsigned short internalAddress, unsigned char internAddrSize, unsigned short nrdata, unsigned char *data)
{
    return readRegisters(handle, devaddress, internalAddress, nrdata, data);
}
