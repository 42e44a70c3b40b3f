// Stand-in for the Windows Runtime's device enumeration (Windows.Devices.Enumeration), which is not
// on Linux. Watchers report the virtual devices of VirtualMidi as they are added and removed.
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Devices.Midi;
using Windows.Foundation;

namespace Windows.Devices.Enumeration
{
    public enum DeviceInformationKind
    {
        DeviceInterface,
        DeviceContainer
    }

    public class DeviceInformationPairing
    {
        public bool IsPaired { get; internal set; }
    }

    public class DeviceInformation
    {
        public string Id { get; internal set; }
        public string Name { get; internal set; }
        public DeviceInformationKind Kind { get; internal set; }
        public DeviceInformationPairing Pairing { get; } = new DeviceInformationPairing();
        public IReadOnlyDictionary<string, object> Properties { get; internal set; } = new Dictionary<string, object>();

        public static DeviceWatcher CreateWatcher(string aqsFilter)
        {
            return new DeviceWatcher(aqsFilter);
        }

        public static Task<DeviceInformation> CreateFromIdAsync(string deviceId, IEnumerable<string> additionalProperties, DeviceInformationKind kind)
        {
            return Task.FromResult(VirtualMidi.Container(deviceId));
        }
    }

    public class DeviceInformationUpdate
    {
        public string Id { get; internal set; }
    }

    public class DeviceWatcher
    {
        internal readonly string Selector;

        public event TypedEventHandler<DeviceWatcher, DeviceInformation> Added;
        public event TypedEventHandler<DeviceWatcher, DeviceInformationUpdate> Removed;

        internal DeviceWatcher(string selector)
        {
            Selector = selector;
        }

        public void Start()
        {
            VirtualMidi.Watch(this);
        }

        internal void OnAdded(DeviceInformation info)
        {
            Added?.Invoke(this, info);
        }

        internal void OnRemoved(string id)
        {
            Removed?.Invoke(this, new DeviceInformationUpdate { Id = id });
        }
    }
}
