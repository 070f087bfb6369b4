/*
 * Runs the inherited download while the device's I/O scanner parameter is held off. It reads the
 * scanner flag from the parameters manager, sets it to false and writes only that parameter to the
 * device, then calls the base download. A finally block sets true and writes it again, but only if
 * the flag was true at the start, so even an exception from the download leaves the flag as found.
 */
using ArchitectureLayer.Architecture.Attributes;
using DD.SysDev.Architecture;
using ParametersManager.Valorizations.Parameters;
using ValleDor.OB.DeviceServices;
using System;
using System.Diagnostics;

namespace ValleDor.OB.Ethernet.DeviceServices
{
    [DefaultService(true)]
    internal class EthernetModbusUploadDevice : DefaultModbusDownloadDeviceBasicMode
    {
        /// <summary>
        /// Path to the I/O scanner enable flag in the parameters manager.
        /// </summary>
        private const string ENABLE_IO_SCANNER_PATH = "MDL#DeviceParameters|CFG#Ethernet|PRM#IOSACT";

        /// <summary>
        /// Constructor.
        /// Initializes members with default values.
        /// </summary>
        /// <param name="serviceOwner">The service owner.</param>
        public EthernetModbusUploadDevice(IDeviceBrick serviceOwner)
            : base(serviceOwner)
        {
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            Trace.WriteLine("Download--- Basic Mode---Ethernet");
            var parametersManagerPort = Owner.ParametersManager;

            //Save IOScanner State
            var IOScannerParameter = (IParameter)parametersManagerPort.GetElement(ENABLE_IO_SCANNER_PATH);
            var IOScannerAttribut = IOScannerParameter.GetAttribute("Value");
            // Captured before the change so the finally block knows whether to restore it.
            bool initialIOScannerState = Convert.ToBoolean(IOScannerAttribut.AsObject());

            OBServiceTools serviceTools = new OBServiceTools(Owner);

            //Disable IOScanner
            IOScannerAttribut.ChangeFrom(this, false);
            // Uses its own connection, closed again before the base download starts.
            serviceTools.Connect();
            serviceTools.DownloadOneParameter(IOScannerParameter);
            serviceTools.Disconnect();

            //EthernetModbus download
            try
            {
                return base.DoExecute(arguments);
            }
            finally
            {
                //if initial state, reactivate IOScanner
                if (initialIOScannerState)
                {
                    IOScannerAttribut.ChangeFrom(this, true);
                    serviceTools.Connect();
                    serviceTools.DownloadOneParameter(IOScannerParameter);
                    serviceTools.Disconnect();
                }
            }
        }
    }
}
