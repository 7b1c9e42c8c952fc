/* Stands in for elitee.dll, the native library of the programmable dongle that PE.Lock.clsLock_SS calls
   through P/Invoke (Mono loads it as libelitee.so beside PE.exe). No dongle is attached to this machine:
   opening a device finds none, and no module can be run on a device. The functions return the Win32 BOOL
   that the P/Invoke declarations marshal as bool. */

/* Opens the first device that matches the given device number, vendor description and serial number. */
int EleOpenFirstDevice(const unsigned char *deviceNumber, const unsigned char *desc, const unsigned char *serialNumber,
                       unsigned int shareMode, void *eleDeviceContext)
{
    return 0;
}

/* Opens the next matching device after the one in the context. */
int EleOpenNextDevice(void *eleDeviceContext)
{
    return 0;
}

/* Runs the named module on the opened device; with no device open nothing runs and nothing is written. */
int EleExecute(void *eleDeviceContext, const char *moduleName, const unsigned char *input, unsigned int inputLen,
               unsigned char *output, unsigned int outputLen, unsigned int *actualOutputLen)
{
    *actualOutputLen = 0;
    return 0;
}
