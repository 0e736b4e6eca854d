/*
 * Holds a device whose id is fixed at construction, with a settable name, a system drive assigned
 * only inside the assembly, and a drive dictionary built for this device.
 */
using System;

namespace GARSAVO.LM.Devices
{
    public class Device
    {
        private string id = string.Empty;
        private string name = string.Empty;
        private Drive systemDrive;
        private DriveDictionary driveDictionary;

        public string ID
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public DeviceType DeviceType 
        {
            get
            {
                // The exact, case-sensitive id "Local" is checked first; otherwise an id
                // containing "bbk" in any case, such as "Dev-BBK1", is BBK, and the empty default
                // id is NonBBK.
                if (id == "Local") return DeviceType.LocalDevice;
                return (id.ToLower().Contains("bbk")) ? DeviceType.BBKDevice : DeviceType.NonBBKDevice;
            }
        }

        public Drive SystemDrive
        {
            get { return systemDrive; }
            internal set { systemDrive = value; }
        }

        public DriveDictionary DriveDictionary
        {
            get { return driveDictionary; }
        }

        public Device()
        {
            driveDictionary = new DriveDictionary(this);
        }

        public Device(string id)
            : this()
        {
            this.id = id;
        }
    }
}
