// Stand-in for the DeltaDNA event model (DeltaDNA.GameEvent, Params): a named event with its parameters.
using System.Collections.Generic;

namespace DeltaDNA
{
    public class GameEvent
    {
        public GameEvent(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public Params Parameters { get; } = new Params();

        public GameEvent AddParam(string key, object value)
        {
            Parameters.AddParam(key, value);
            return this;
        }
    }

    public class Params
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        // A key given again overwrites its value, as the SDK does.
        public Params AddParam(string key, object value)
        {
            values[key] = value;
            return this;
        }

        // A copy, so a caller adding keys to it does not change the event.
        public Dictionary<string, object> AsDictionary() => new Dictionary<string, object>(values);
    }
}
