/*
 * Exposes a detector item's settings as typed properties over the inherited DeviceItem property
 * store. Each setter builds a DeviceItemProperty whose Name is the decimal text of a PropertyID
 * number, such as "5556" for Hierarchy, and passes it to AddProperty. Each getter looks that same
 * name up with FindProperty, parses the stored text and falls back to a fixed default when nothing
 * is found. The constructor calls each setter, so a new item already carries all five properties.
 */
using VeltaRio.OPCServer;

namespace VeltaRio.BISOPC
{
    public class BISItem : DeviceItem
    {
        /// <summary>
        /// The numbers, as text, are the property keys, so a getter and setter must use the same
        /// member or they miss each other's property.
        /// </summary>
        public enum PropertyID
        {
            ShortText = 101,
            DetectorType = 5001,
            ADI_Report = 5006,
            ADI_Delete = 5007,
            ADI_Print = 5008,
            Hierarchy = 5556
        }
        public enum HierarchyLevel
        {
            Device = 0,
            Group,
            Detector,
            Sensor
        }

        /// <summary>
        /// Description texts stored alongside each property; lookups use the PropertyID number,
        /// never these texts.
        /// </summary>
        const string descriptionDetectorShortText = "DetectorShortText";
        const string descriptionDetectorTypeID = "DetectorTypeID";     
        const string descriptionMelden = "ADI_Report";
        const string descriptionLoeschen = "ADI_Delete";
        const string descriptionDrucken = "ADI_Print";
        const string descriptionHierarchy = "Hierarchie";
 
        /// <summary>
        /// Defaults go through the setters rather than fields so that each becomes a stored
        /// property, visible to FindProperty and to anything that reads the item's properties.
        /// </summary>
        public BISItem() 
        {
            DetectorShortText = "";
            Hierarchy = HierarchyLevel.Detector;

            DetectorTypeID = 1;

            ADI_Report = true;
            ADI_Report = true;
            ADI_Delete = true;
            ADI_Print = true;
        }

        public string DetectorShortText
        {
            get
            {
                // An absent property reads as the empty string.
                string shortText = "";
                DeviceItemProperty property = FindProperty(((int)PropertyID.ShortText).ToString());
                if (property != null)
                {
                    shortText = property.Value;
                }                
                return shortText;
            }
            set
            {
                DeviceItemProperty property = new DeviceItemProperty();
                property.Name = ((int)PropertyID.ShortText).ToString();
                property.Description = descriptionDetectorShortText;
                property.Value = value;
                AddProperty(property);
            }
        }

        public int DetectorTypeID
        {
            get
            {
                int typeID = 0;

                DeviceItemProperty property = FindProperty(((int)PropertyID.DetectorType).ToString());
                if (property != null)
                {
                    // The stored text holds the ID plus DetectorType.TypeIDOffset, the same keying
                    // CMDItem uses for its detector types, and subtracting gives back the plain
                    // ID. Non-numeric text makes int.Parse throw, and with no property the result
                    // is 0 rather than the constructor's 1.
                    typeID = int.Parse(property.Value) - DetectorType.TypeIDOffset;
                }
                return typeID;
            }
            set
            {
                DeviceItemProperty property = new DeviceItemProperty();
                property.Name = ((int)PropertyID.DetectorType).ToString();
                property.Description = descriptionDetectorTypeID;
                // Example: setting 1 stores the text of 1 + TypeIDOffset, and the getter subtracts
                // the offset to return 1.
                property.Value = (value + DetectorType.TypeIDOffset).ToString();
                AddProperty(property);
            }

        }

        public HierarchyLevel Hierarchy
        {
            get
            {
                // Detector is the fallback when the property is absent, matching the constructor's
                // default.
                HierarchyLevel level = HierarchyLevel.Detector;

                DeviceItemProperty property = FindProperty(((int)PropertyID.Hierarchy).ToString());
                if (property != null)
                {
                    // The cast does no range check, so a stored "7" gives an undefined
                    // HierarchyLevel value instead of throwing.
                    level = (HierarchyLevel)int.Parse(property.Value);
                }
                return level;
            }
            set
            {
                DeviceItemProperty property = new DeviceItemProperty();
                property.Name = ((int)PropertyID.Hierarchy).ToString();
                property.Description = descriptionHierarchy;
                // Stored as the level's number, e.g. Sensor becomes "3".
                property.Value = ((int)value).ToString();
                AddProperty(property);
            }
        }

        public bool ADI_Report
        {
            get
            {
                // Absent reads as false here, although the constructor stores true.
                bool adiFlag = false;
                DeviceItemProperty property = FindProperty(((int)PropertyID.ADI_Report).ToString());
                if (property != null)
                {
                    // bool.Parse ignores case and accepts the "True"/"False" text the setter
                    // writes; any other text throws FormatException.
                    adiFlag = bool.Parse(property.Value);
                }
                return adiFlag;
            }
            set
            {
                DeviceItemProperty property = new DeviceItemProperty();
                property.Name = ((int)PropertyID.ADI_Report).ToString();
                property.Description = descriptionMelden;
                property.Value = value.ToString();
                AddProperty(property);
            }
        }

        public bool ADI_Delete
        {
            get
            {
                // Same read rules as ADI_Report: absent is false, non-boolean text throws.
                bool adiFlag = false;
                DeviceItemProperty property = FindProperty(((int)PropertyID.ADI_Delete).ToString());
                if (property != null)
                {
                    adiFlag = bool.Parse(property.Value);
                }
                return adiFlag;
            }
            set
            {
                DeviceItemProperty property = new DeviceItemProperty();
                property.Name = ((int)PropertyID.ADI_Delete).ToString();
                property.Description = descriptionLoeschen;
                property.Value = value.ToString();
                AddProperty(property);
            }
        }

        public bool ADI_Print
        {
            get
            {
                // Same read rules as ADI_Report: absent is false, non-boolean text throws.
                bool adiFlag = false;
                DeviceItemProperty property = FindProperty(((int)PropertyID.ADI_Print).ToString());
                if (property != null)
                {
                    adiFlag = bool.Parse(property.Value);
                }
                return adiFlag;
            }
            set
            {
                DeviceItemProperty property = new DeviceItemProperty();
                property.Name = ((int)PropertyID.ADI_Print).ToString();
                property.Description = descriptionDrucken;
                property.Value = value.ToString();
                AddProperty(property);
            }
        }
    }
}
