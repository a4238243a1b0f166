using System.Collections.Generic;

using DORVINIX.Core;

namespace DORVINIX
{
    /// <summary>
    /// The profiles read from the old Initialization.ini format.
    /// </summary>
    public class InitializationData
    {
        private List<BasicProfileData> fBasicProfileData;

        public InitializationData()
        {
            fBasicProfileData = new List<BasicProfileData>();
        }

        public void AddBasicProfileData(BasicProfileData data)
        {
            fBasicProfileData.Add(data);
        }
    }
}
