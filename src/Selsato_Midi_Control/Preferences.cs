using System.Collections.Generic;
using System.Linq;
using Selsato.Midi.Control;
using 곘;

namespace Selsato_Midi_Control
{
    /// <summary>
    /// The user's settings: every port seen, the pairs made of them (keyed by the input's id) and
    /// the logging switch. FileStore saves and loads them as JSON.
    /// </summary>
    public class Preferences
    {
        public static Preferences shared;

        public Dictionary<string, InputPortInformation> inputs = new Dictionary<string, InputPortInformation>();
        public Dictionary<string, OutputPortInformation> outputs = new Dictionary<string, OutputPortInformation>();
        public Dictionary<string, PortInfo> bridges = new Dictionary<string, PortInfo>();
        public bool logging = false;

        public PortInfo bridge(string id)
        {
            return find(bridges, id);
        }

        public InputPortInformation inputPort(string id)
        {
            return find(inputs, id);
        }

        public OutputPortInformation outputPort(string id)
        {
            return find(outputs, id);
        }

        public void add(string id, InputPortInformation port)
        {
            inputs[id] = port;
        }

        public void add(string id, OutputPortInformation port)
        {
            outputs[id] = port;
        }

        public void add(string id, PortInfo device)
        {
            bridges[id] = device;
        }

        public List<InputPortInformation> inputPorts()
        {
            return inputs.Values.ToList();
        }

        public List<OutputPortInformation> outputPorts()
        {
            return outputs.Values.ToList();
        }

        public void Save()
        {
            FileStore.SavePreferences(this);
        }

        static T find<T>(Dictionary<string, T> items, string id) where T : class
        {
            T item = null;
            if (id != null) items.TryGetValue(id, out item);
            return item;
        }
    }
}
