/*
 * For each case, checks whether the upload service throws and which lines it leaves in the device.
 */
#:package xunit.v3@3.2.2
#:project ../src
using DD.SysDev.Architecture;
using ParametersManager.Valorizations.Parameters;
using Xunit;

public class EthernetModbusUploadDeviceTests
{
    const string Scanner = "MDL#DeviceParameters|CFG#Ethernet|PRM#IOSACT";

    [Theory]
    [InlineData(true, "False,False,A=1,True")]
    [InlineData(false, "False,False,A=1")]
    [InlineData(true, "False,False,True", true)]
    public void DownloadsWithIOScannerOff(bool active, string writes, bool fails = false)
    {
        // When fails is set, a null takes the place of parameter A.
        var brick = new DeviceBrick([new Parameter(Scanner, active), fails ? null : new Parameter("A", 1)], []);
        Assert.Equal(fails, Record.Exception(() => new ValleDor.OB.Ethernet.DeviceServices.EthernetModbusUploadDevice(brick).Execute()) != null);
        // Stripping the scanner prefix turns, for example,
        // "MDL#DeviceParameters|CFG#Ethernet|PRM#IOSACT=False" into just "False".
        Assert.Equal(writes, string.Join(",", brick.Device).Replace(Scanner + "=", ""));
    }
}
