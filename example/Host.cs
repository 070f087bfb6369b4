/*
 * Runs EthernetModbusUploadDevice on a brick built from key=value arguments, then prints every
 * line the device recorded.
 */
#:project ../src
using DD.SysDev.Architecture;
using ParametersManager.Valorizations.Parameters;

var brick = new DeviceBrick([.. args.Select(a => a.Split('=')).Select(p => new Parameter(p[0], p[1]))], []);
new ValleDor.OB.Ethernet.DeviceServices.EthernetModbusUploadDevice(brick).Execute();
brick.Device.ForEach(Console.WriteLine);
