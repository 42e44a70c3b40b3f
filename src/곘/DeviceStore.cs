using System.Collections.Generic;
using Newtonsoft.Json;
using cc;

namespace 곘
{
    /// <summary>
    /// What a preset file holds: its version and the mappings, keyed by the control each one drives.
    /// </summary>
    public class DeviceStore
    {
        public int version = 1;
        public Dictionary<string, Fader> mappings = new Dictionary<string, Fader>();

        [JsonConstructor]
        public DeviceStore() {}

        public DeviceStore(Dictionary<string, Fader> mappings)
        {
            this.mappings = mappings;
        }
    }
}
