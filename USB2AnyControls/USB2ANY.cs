/*
 * Wraps the native USB2ANY.dll so a caller can open one attached adapter, set up its I2C bus and
 * power outputs, and read or write I2C registers through it. OpenUSB2ANY has to succeed first. It
 * stores the adapter handle in deviceLink under the serialNumber array, and every other public
 * method looks the handle up there; while the link is empty, those methods report InvalidHandle.
 * Each public method records its outcome in errorMessage and, when the library fails, keeps the
 * raw code in lastError, so getLastErrorMessage can turn them into text afterwards. CloseUSB2ANY
 * clears the link so the adapter can be opened again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace USB2AnyControls
{
    public class USB2ANY
    {
        byte[] serialNumber = new byte[16];   // 16 bytes for the serial number
        /// <summary>
        /// Most recent raw library return value: a failure code, or the device handle after a
        /// successful open, because u2aOpen's result is kept here. Only the Error text in
        /// getReturnMessage reads it.
        /// </summary>
        int lastError;
        /// <summary>
        /// Outcome of the last public call. Every public method except getLastErrorMessage sets it
        /// on each path it takes, and getLastErrorMessage reads it back.
        /// </summary>
        ReturnMessage errorMessage;
        // device link <SerialNum, Handle>
        Dictionary<byte[], int> deviceLink = new Dictionary<byte[], int>();

        /// <summary>
        /// Internal status codes. Callers never see them directly, only the text that
        /// getReturnMessage builds from them.
        /// </summary>
        private enum ReturnMessage
        {
            OK,
            AlreadyOpen,
            NoDevices,
            TooManyDevices,
            CouldNotGetSerial,
            OpenFailed,
            Error,
            InvalidHandle,
            CouldNotGetFirmware,
            InvalidAddress,
            InvalidData,
            I2CError
        }

        // Function declarations:
        [DllImport("USB2ANY.dll")]
        static extern int u2aFindControllers();

        [DllImport("USB2ANY.dll")]
        static extern int u2aGetSerialNumber(int index, byte[] serial);

        /// <summary>
        /// Returns a pointer to a status string for a library code; getReturnMessage reads that
        /// pointer as an ANSI string.
        /// </summary>
        [DllImport("USB2ANY.dll")]
        static extern IntPtr u2aGetStatusText(int code, byte[] buffer, int bufsize);

        [DllImport("USB2ANY.dll")]
        static extern int u2aOpen(byte[] serial);

        [DllImport("USB2ANY.dll")]
        static extern int u2aClose(int handle);

        [DllImport("USB2ANY.dll")]
        static extern int u2aI2C_Control(int handle, int speed, int addressLength, int pullUps);

        [DllImport("USB2ANY.dll")]
        static extern int u2aFirmwareVersion_Read(int handle, byte[] buffer, int buffersize);

        [DllImport("USB2ANY.dll")]
        static extern int u2aPower_WriteControl(int handle, int power3v3, int power5v);

        [DllImport("USB2ANY.dll")]
        static extern int u2aPower_ReadStatus(int handle);

        /// <summary>
        /// The result comes back as a single int, so the register value and any negative failure
        /// code share one channel.
        /// </summary>
        [DllImport("USB2ANY.dll")]
        static extern int u2aI2C_RegisterRead(int handle, UInt16 devaddress, byte regaddress);

        [DllImport("USB2ANY.dll")]
        static extern int u2aI2C_MultiRegisterRead(int handle, UInt16 devaddress, byte startregaddress, byte nrdata, byte[] data);

        [DllImport("USB2ANY.dll")]
        static extern int u2aI2C_RegisterWrite(int handle, UInt16 devaddress, byte regaddress, byte data);

        [DllImport("USB2ANY.dll")]
        static extern int u2aI2C_MultiRegisterWrite(int handle, UInt16 devaddress, byte startregaddress, byte nrdata, byte[] data);

        /// <summary>
        /// readI2CInternal is the only user and always passes 1 as internAddrSize.
        /// </summary>
        [DllImport("USB2ANY.dll")]
        static extern int u2aI2C_InternalRead(int handle, UInt16 devaddress, UInt16 internalAddress, byte internAddrSize, ushort nrdata, byte[] data);

        /// <summary>
        /// Maps each status to fixed text; only Error asks the library about lastError. Every enum
        /// value has a case, so the empty default string is reached only for a value outside the
        /// enum.
        /// </summary>
        string getReturnMessage(ReturnMessage ret)
        {
            string msg = String.Empty;
            switch (ret)
            {
                case ReturnMessage.OK:
                    msg = "Success";
                    break;
                case ReturnMessage.AlreadyOpen:
                    msg = "USB2Any Device already opened";
                    break;
                case ReturnMessage.NoDevices:
                    msg = "No USB2Any device found";
                    break;
                case ReturnMessage.TooManyDevices:
                    msg = "More than one USB2Any device found";
                    break;
                case ReturnMessage.CouldNotGetSerial:
                    msg = "Could not get serial number of USB2Any device";
                    break;
                case ReturnMessage.CouldNotGetFirmware:
                    msg = "Error retrieving firmware version of USB2Any device";
                    break;
                case ReturnMessage.OpenFailed:
                    msg = "Could not open USB2Any device";
                    break;
                case ReturnMessage.InvalidAddress:
                    msg = "Invalid Adressing";
                    break;
                case ReturnMessage.InvalidData:
                    msg = "Invalid Data";
                    break;
                case ReturnMessage.Error:
                    // The status text is requested with a null buffer and size 0, and the string
                    // is read through the returned pointer instead.
                    msg = "An error occured: " + this.lastError + " (" +
                    Marshal.PtrToStringAnsi(USB2ANY.u2aGetStatusText(this.lastError, null, 0)) + ")";
                    break;
                case ReturnMessage.I2CError:
                    msg = "Error accessing I2C Device";
                    break;
                case ReturnMessage.InvalidHandle:
                    msg = "Invalid file handle for USB2Any";
                    break;
                default:
                    break;
            }
            return msg;
        }
        /// <summary>
        /// Returns 1 when opened and 0 when none was found. With several adapters it returns the
        /// raw count, e.g. two adapters give 2 with TooManyDevices. It returns -1 when already open
        /// or when the search, serial read or open fails.
        /// </summary>
        public int OpenUSB2ANY()
        {
            // Check if already open
            if (deviceLink.Count == 0)
            {
                // Find the USB2ANY devices
                int result = u2aFindControllers();
                // Only a count of exactly one leads to opening a device. Zero or more than one
                // return without opening, and the raw count is passed back to the caller; a
                // negative failure code from u2aFindControllers is kept in lastError and gives -1.
                if (result == 1)	// exactly one device found, this is usual
                {
                    int index = 0;
                    // Reads the serial of the first adapter into serialNumber; only a return equal
                    // to the index (0) counts as success, and any other value stays in lastError.
                    if ((lastError = USB2ANY.u2aGetSerialNumber(index, serialNumber)) != index)
                    {
                        errorMessage = ReturnMessage.CouldNotGetSerial;
                        return -1;
                    }

                    lastError = u2aOpen(serialNumber);
                    // A positive result is the handle; zero or negative means nothing gets linked
                    // and the dictionary stays empty.
                    if (lastError <= 0)
                    {
                        errorMessage = ReturnMessage.OpenFailed;
                        return -1;
                    }
                    // link device
                    deviceLink.Add(serialNumber, lastError);
                    // Add runs only when the dictionary was empty, so it never holds more than one
                    // entry.
                    errorMessage = ReturnMessage.OK;
                    return 1;
                }
                else if (result == 0) // no device found. Error.
                {
                    errorMessage = ReturnMessage.NoDevices;
                    return 0;
                }
                else if (result < 0) // the search itself failed
                {
                    lastError = result;
                    errorMessage = ReturnMessage.Error;
                    return -1;
                }
                else
                {
                    errorMessage = ReturnMessage.TooManyDevices;
                    return result;
                }
            }
            else
            {
                // already open
                errorMessage = ReturnMessage.AlreadyOpen;
                return -1;
            }
        }

        /// <summary>
        /// Acts only when exactly one link exists. The return value of u2aClose is not examined, so
        /// errorMessage becomes OK and the link is cleared whatever it returns. serialNumber keeps
        /// its old bytes, but the empty dictionary makes the other methods report InvalidHandle.
        /// </summary>
        public void CloseUSB2ANY()
        {
            // Check if USB2Any device is open
            if (deviceLink.Count == 1)
            {
                // The lookup finds the entry only because this same array instance was used as the
                // key; byte[] keys compare by reference, so a different array with equal bytes
                // would not match.
                USB2ANY.u2aClose(deviceLink[serialNumber]);
                errorMessage = ReturnMessage.OK;
                deviceLink.Clear(); // clear link to device
            }
            else
            {
                errorMessage = ReturnMessage.InvalidHandle;
            }
        }

        /// <summary>
        /// speed is passed through unchanged; a true addressSize or pullups is sent as 1 and false
        /// as 0. Any library result other than 0 is treated as failure and kept in lastError.
        /// </summary>
        public bool SetI2C(int speed, bool addressSize, bool pullups)
        {
            int ret = -1;
            // Check if USB2Any device is open
            if (deviceLink.Count > 0)
            {
                ret = u2aI2C_Control(deviceLink[serialNumber], speed, (addressSize == true) ? 1 : 0, (pullups == true) ? 1 : 0);
            }
            else
            {
                errorMessage = ReturnMessage.InvalidHandle;
                return false;
            }

            if (ret != 0)
            {
                errorMessage = ReturnMessage.Error;
                this.lastError = ret;
                return false;
            }
            else
            {
                errorMessage = ReturnMessage.OK;
                return true;
            }
        }

        /// <summary>
        /// Decodes all 16 stored bytes as ASCII, so any unused trailing zero bytes come through as
        /// '\0' characters. Returns "N/A" when nothing is open.
        /// </summary>
        public string getSerialNumber()
        {
            if (deviceLink.Count > 0)
            {
                ASCIIEncoding charEncode = new ASCIIEncoding(); // convert byte[] to string
                errorMessage = ReturnMessage.OK;
                return charEncode.GetString(this.serialNumber);
            }
            else
            {
                errorMessage = ReturnMessage.InvalidHandle;
                return "N/A";
            }
        }

        public string getFirmwareVersion()
        {
            // Check if USB2Any device is open
            if (deviceLink.Count > 0)
            {
                byte[] fwVersion = new byte[4];
                if (u2aFirmwareVersion_Read(deviceLink[this.serialNumber], fwVersion, 4) > 0)	// 4 bytes containing version
                {
                    // Show firmwareVersion
                    errorMessage = ReturnMessage.OK;
                    return String.Format("{0}.{1}.{2}.{3}", fwVersion[0], fwVersion[1], fwVersion[2], fwVersion[3]);
                }
                else
                {
                    errorMessage = ReturnMessage.CouldNotGetFirmware;
                    // On failure the error text itself is returned, so a string comes back either
                    // way; callers can tell success from failure through getLastErrorMessage.
                    return this.getReturnMessage(errorMessage);
                }
            }
            else
            {
                errorMessage = ReturnMessage.InvalidHandle;
                return "N/A";
            }
        }

        public bool setPower(bool power3V3, bool power5V)
        {
            // check if u2any is open (device handle for it)
            if (deviceLink.Count > 0)
            {
                int ret = u2aPower_WriteControl(deviceLink[this.serialNumber], (power3V3 == true) ? 1 : 0, (power5V == true) ? 1 : 0);

                if (ret != 0)
                {
                    errorMessage = ReturnMessage.Error;
                    this.lastError = ret;
                    return false;
                }
                else
                {
                    errorMessage = ReturnMessage.OK;
                    return true;
                }
            }
            else
            {
                errorMessage = ReturnMessage.InvalidHandle;
                return false;
            }
        }

        /// <summary>
        /// Returns -1 when not open, -2 for a negative library code and -3 for a status of 4 or
        /// more; 0 to 3 are passed through. For example, a status of 2 returns 2, while 5 returns
        /// -3 and leaves 5 in lastError.
        /// </summary>
        public int getPowerStatus()
        {
            if (deviceLink.Count > 0)
            {
                int power = u2aPower_ReadStatus(deviceLink[this.serialNumber]);

                if (power < 0)
                {
                    errorMessage = ReturnMessage.Error;
                    this.lastError = power;
                    return -2;
                }
                else
                {
                    // power is already known to be non-negative here, so this test is the same as
                    // power < 4.
                    if (Math.Abs(power) < 4)
                    {
                        errorMessage = ReturnMessage.OK;
                        return power;
                    }
                    else
                    {
                        errorMessage = ReturnMessage.Error;
                        this.lastError = power;
                        return -3;
                    }
                }
            }
            else
            {
                errorMessage = ReturnMessage.InvalidHandle;
                return -1;
            }
        }

        /// <summary>
        /// Returns -1 when not open, -2 or -3 for an address out of range, and otherwise the
        /// library result. A negative library result sets I2CError and lastError; a non-negative
        /// one is returned as read.
        /// </summary>
        public int readI2CRegister(int devaddr, int regaddr)
        {
            // Check if USB2Any device is open
            if (deviceLink.Count > 0)
            {
                UInt16 daddr;
                // Round-tripping through ToString and TryParse works as a range check: only 0 to
                // 65535 parse, so for example 70000 or -1 gives -2.
                if (UInt16.TryParse(devaddr.ToString(), out daddr) == false)
                {
                    errorMessage = ReturnMessage.InvalidAddress;
                    return -2;
                }

                byte raddr;
                // Only 0 to 255 parse as a byte; a register of 256 gives -3.
                if (byte.TryParse(regaddr.ToString(), out raddr) == false)
                {
                    errorMessage = ReturnMessage.InvalidAddress;
                    return -3;
                }

                int ret = u2aI2C_RegisterRead(deviceLink[this.serialNumber], daddr, raddr);

                if (ret < 0)
                {
                    errorMessage = ReturnMessage.I2CError;
                    this.lastError = ret;
                }
                else
                {
                    errorMessage = ReturnMessage.OK;
                }
                return ret;
            }
            else
            {
                errorMessage = ReturnMessage.InvalidHandle;
                return -1;
            }
        }

        /// <summary>
        /// The typed parameters already limit the ranges, so there are no parse checks. The
        /// caller's data array is handed straight to the library, which fills it, and only negative
        /// results count as failure.
        /// </summary>
        public int readI2CMultiRegister(UInt16 devaddr, byte startregaddr, byte nrdata, byte[] data)
        {
            // Check if USB2Any device is open
            if (deviceLink.Count > 0)
            {
                // this function returns, if successfull, the number of registers / data that have been read.
                int ret = u2aI2C_MultiRegisterRead(deviceLink[this.serialNumber], devaddr, startregaddr, nrdata, data);
                if (ret < 0)
                {
                    errorMessage = ReturnMessage.I2CError;
                    this.lastError = ret;
                }
                else
                {
                    errorMessage = ReturnMessage.OK;
                }
                return ret;
            }
            else
            {
                errorMessage = ReturnMessage.InvalidHandle;
                data = new byte[2] { 0, 0 };
                return -1;
            }
        }

        /// <summary>
        /// Returns -1 when not open, -2 or -3 for an address out of range, -4 when data is outside
        /// 0 to 255 (for example 511), and otherwise the library result, where 0 means success.
        /// </summary>
        public int writeI2CRegister(int devaddr, int regaddr, int data)
        {
            // Check if USB2Any device is open
            if (deviceLink.Count > 0)
            {
                UInt16 daddr;
                if (UInt16.TryParse(devaddr.ToString(), out daddr) == false)
                {
                    errorMessage = ReturnMessage.InvalidAddress;
                    return -2;
                }

                byte raddr;
                if (byte.TryParse(regaddr.ToString(), out raddr) == false)
                {
                    errorMessage = ReturnMessage.InvalidAddress;
                    return -3;
                }

                byte d;
                if (byte.TryParse(data.ToString(), out d) == false)
                {
                    errorMessage = ReturnMessage.InvalidData;
                    return -4;
                }

                int ret = u2aI2C_RegisterWrite(deviceLink[this.serialNumber], daddr, raddr, d);
                // lastError is set even on success, so after a good write it holds 0 and the full
                // message reports code 0.
                this.lastError = ret;
                if (ret != 0)
                {
                    errorMessage = ReturnMessage.I2CError;
                }
                else
                {
                    errorMessage = ReturnMessage.OK;
                }
                return ret;
            }
            else
            {
                errorMessage = ReturnMessage.InvalidHandle;
                return -1;
            }
        }

        /// <summary>
        /// Unlike the reads, any non-zero library result counts as failure here; ret is returned
        /// unchanged either way.
        /// </summary>
        public int writeI2CMultiRegister(UInt16 devaddr, byte startregaddr, byte nrdata, byte[] data)
        {
            // Check if USB2Any device is open
            if (deviceLink.Count > 0)
            {
                int ret = u2aI2C_MultiRegisterWrite(deviceLink[this.serialNumber], devaddr, startregaddr, nrdata, data);
                if (ret != 0)
                {
                    errorMessage = ReturnMessage.I2CError;
                    this.lastError = ret;
                }
                else
                {
                    errorMessage = ReturnMessage.OK;
                }
                return ret;
            }
            else
            {
                errorMessage = ReturnMessage.InvalidHandle;
                return -1;
            }
        }

        /// <summary>
        /// Reads nrBytes into the caller's data array starting at regaddr. The internal address
        /// size argument is fixed at 1 whatever the value of regaddr, and only a negative result is
        /// a failure.
        /// </summary>
        public int readI2CInternal(UInt16 devaddr, UInt16 regaddr, UInt16 nrBytes, byte[] data)
        {
            if (deviceLink.Count > 0)
            {
                int ret = u2aI2C_InternalRead(deviceLink[this.serialNumber], devaddr, regaddr, 0x01, nrBytes, data);
                if (ret < 0)
                {
                    errorMessage = ReturnMessage.I2CError;
                    this.lastError = ret;
                }
                else
                {
                    errorMessage = ReturnMessage.OK;
                }
                return ret;
            }
            else
            {
                errorMessage = ReturnMessage.InvalidHandle;
                data = new byte[2] { 0, 0 };
                return -1;
            }
        }
        // Get Text Message
        public String getLastErrorMessage(bool fullmsg = false)
        {
            // false gives the text for the last recorded outcome. true always builds the Error
            // text from lastError, even when the last call succeeded, so after an open it shows
            // the handle number.
            if (fullmsg == false)
                return getReturnMessage(this.errorMessage);
            else
                return getReturnMessage(ReturnMessage.Error);
        }
    }
}
