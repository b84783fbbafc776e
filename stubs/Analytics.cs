// Stand-in for Unity Analytics, written from its call in src/: no service here, each event is printed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
            Motor.Pedido("Analytics.CustomEvent", new object[] { customEventName }.Concat(eventData.Select(d => d.Key + "=" + d.Value)).ToArray());
    }
}
