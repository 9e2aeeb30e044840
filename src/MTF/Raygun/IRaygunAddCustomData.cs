/*
 * Lets a component add custom string key-value data to Raygun reports.
 */
using System.Collections.Generic;

namespace Pelsara.MTF.Raygun
{
    public interface IRaygunAddCustomData
    {
        void AddCustomData(Dictionary<string, string> customData);
    }
}
