// Stand-in for the DTM framework and the drive; a brick's Device keeps the writes.
using System.Collections.Generic;
using ParametersManager.Valorizations.Parameters;

namespace ArchitectureLayer.Architecture.Attributes
{
    public class DefaultServiceAttribute : System.Attribute { public DefaultServiceAttribute(bool isDefault) { } }
}

namespace ParametersManager.Valorizations.Parameters
{
    public interface IParameter { string Path { get; } Parameter GetAttribute(string name); }

    public class Parameter(string path, object value) : IParameter
    {
        public string Path => path;
        public Parameter GetAttribute(string name) => this;
        public object AsObject() => value;
        public void ChangeFrom(object source, object newValue) => value = newValue;
    }
}

namespace DD.SysDev.Architecture
{
    public interface IDeviceBrick { ParametersManagerPort ParametersManager { get; } List<string> Device { get; } }

    public record DeviceBrick(ParametersManagerPort ParametersManager, List<string> Device) : IDeviceBrick;

    public class ParametersManagerPort : List<IParameter>
    {
        public object GetElement(string path) => Find(p => p.Path == path);
    }
}
