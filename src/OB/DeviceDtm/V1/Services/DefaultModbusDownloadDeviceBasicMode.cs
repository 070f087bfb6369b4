/*
 * Downloads the brick's parameters to its device. DoExecute connects an OBServiceTools, writes
 * each parameter as a path=value line and disconnects. OBServiceTools keeps the brick only between
 * Connect and Disconnect, so DownloadOneParameter works only in that window.
 */
using DD.SysDev.Architecture;
using ParametersManager.Valorizations.Parameters;

namespace ValleDor.OB.DeviceServices
{
    public class DefaultModbusDownloadDeviceBasicMode(IDeviceBrick serviceOwner)
    {
        public IDeviceBrick Owner => serviceOwner;

        public object[] Execute(params object[] arguments) => DoExecute(arguments);

        protected virtual object[] DoExecute(params object[] arguments)
        {
            var serviceTools = new OBServiceTools(Owner);
            serviceTools.Connect();
            // A null parameter throws here, which stops the loop and skips Disconnect. Lines
            // already written stay in Device.
            Owner.ParametersManager.ForEach(serviceTools.DownloadOneParameter);
            serviceTools.Disconnect();
            return [];
        }
    }

    public class OBServiceTools(IDeviceBrick owner)
    {
        private IDeviceBrick connected;

        public void Connect() => connected = owner;

        /// <summary>
        /// Before Connect or after Disconnect, connected is null and this throws. Path "A" with
        /// value 1 adds "A=1".
        /// </summary>
        public void DownloadOneParameter(IParameter parameter) => connected.Device.Add(parameter.Path + "=" + parameter.GetAttribute("Value").AsObject());

        public void Disconnect() => connected = null;
    }
}
