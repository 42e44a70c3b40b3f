/*
 * Holds the identity of one MIDI endpoint, taken from a Windows DeviceInformation. That identity
 * is its id, container id, device instance id and the prefix derived from it, plus a display name
 * cut from the device name. Subclasses supply the open and close steps, and areSame and
 * manufacturerId compare and key ports by these ids.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Windows.Devices.Enumeration;
using Windows.Devices.Midi;
using Newtonsoft.Json;

namespace Selsato.Midi.Control
{
    /// <summary>
    /// IsReference makes Newtonsoft.Json write each instance once and refer back to it, so a port
    /// shared by several entries reloads as one object.
    /// </summary>
    [JsonObject(IsReference = true)]
    public abstract class PortInformation
    {
        public const string zeroHexString = "00000000-0000-0000-ffff-ffffffffffff";
        [JsonProperty("id")]
        public string id;
        [JsonProperty("name")]
        public string name;
        [JsonProperty("containerName")]
        public string containerName;
        [JsonProperty("containerId")]
        public string containerId;
        /// <summary>
        /// The JSON names do not follow the field names: deviceId is stored as deviceInstanceId and
        /// longId as deviceId, so renaming either breaks saved preferences.
        /// </summary>
        [JsonProperty("deviceInstanceId")]
        public string deviceId;
        [JsonProperty("deviceId")]
        public string longId;

        public abstract Task _setup();
        public abstract Task setup();
        public abstract void closePort();

        [JsonProperty("available")]
        public bool available = false;
        [JsonProperty("connected")]
        public bool connected = false;

        public PortInformation() {}

        public PortInformation(DeviceInformation deviceInformation)
        {
            setupDeviceInformation(deviceInformation);
        }

        public void setupDeviceInformation(DeviceInformation deviceInformation)
        {
            id = deviceInformation?.Id;
            containerId = deviceInformation?.Properties[ "System.Devices.Aep.ContainerId" ]?.ToString();
            deviceId = deviceInformation?.Properties[ "System.Devices.DeviceInstanceId" ]?.ToString();
            // Must come after the deviceId assignment, since longIdForDevice reads deviceId.
            longId = longIdForDevice();
            // getContainer is async void and is not awaited, so containerName may still be unset
            // when the constructor returns.
            getContainer(deviceInformation);
        }

        public void description(DeviceInformation deviceInformation)
        {
            // Writes to System.Console directly and reads deviceInformation without a null check
            // on most lines, so it needs a non-null argument.
            System.Console.WriteLine( "***********************************" );
            System.Console.WriteLine( deviceInformation.Id );
            System.Console.WriteLine( deviceInformation.Name );
            System.Console.WriteLine( deviceInformation.Kind.ToString() );
            System.Console.WriteLine( deviceInformation?.Pairing?.IsPaired );
            foreach (var pair in deviceInformation.Properties)
            {
                System.Console.WriteLine( "{0}: {1}", pair.Key, pair.Value );
            }
        }

        public bool areSame(PortInformation info)
        {
            // A port without ids never matches. This port's stored longId is compared with info's
            // freshly computed prefix, and info must not be null.
            if (containerId == null || longIdForDevice() == null) return false;
            return containerId == info.containerId && longId == info.longIdForDevice();
        }

        public string longIdForDevice()
        {
            // Keeps the text before the first dot, trimmed: "ABC.DEF.1" gives "ABC", a deviceId
            // without a dot comes back whole, and null gives null.
            string[] longIdComponents = deviceId?.Split('.');
            string longId = null;
            if (longIdComponents?.Length > 0)
            {
                longId = longIdComponents[ 0 ].Trim();
            }

            return longId;
        }

        public bool isSelsatoDevice(DeviceInformation dev)
        {
            // Either test alone marks the device, and a null containerId or name counts as a
            // failed test; both Contains calls are case-sensitive.
            bool deviceIdTest = containerId?.Contains("15C2") ?? false;
            bool nameTest = dev?.Name?.Contains("Selsato") ?? false;
            return deviceIdTest || nameTest;
        }

        /// <summary>
        /// Any failure, including the container lookup, is logged and swallowed. The name is set
        /// before the lookup, so a failed lookup leaves only containerName unset.
        /// </summary>
        public async void getContainer(DeviceInformation deviceInformation)
        {
            try
            {
                name = deviceInformation?.Name;
                // Cuts at the first '[' and then at the first '(': "Keys (1) [2]" becomes "Keys
                // (1)" and then "Keys".
                string[] nameComponents = name?.Split('[');
                if (nameComponents?.Length > 0)
                {
                    name = nameComponents[0].Trim();
                }

                nameComponents = name?.Split('(');
                if (nameComponents?.Length > 0)
                {
                    name = nameComponents[0].Trim();
                }

                nameComponents = null;

                if(containerId != null)
                {
                    var containerDev = await DeviceInformation.CreateFromIdAsync(containerId, null, DeviceInformationKind.DeviceContainer);
                    containerName = containerDev?.Name;
                }
            }
            catch (Exception ex)
            {
                Console.catchHex(Console.tag.midi, Console.flag.debug, ex);
            }
        }

        public override string ToString()
        {
            return name;
        }

        public string manufacturerId()
        {
            string type = this is InputPortInformation ? "input" : "output";
            // Joins container id, longId, name and "input" or "output", each followed by
            // zeroHexString; a null part adds nothing, and the direction keeps an input and an
            // output of one device apart.
            return containerId + zeroHexString + longId + zeroHexString + name + zeroHexString + type + zeroHexString;
        }

    }
}
