/*
 * Represents the command item at path "CMD": writing its Value stores the text and forwards it to
 * the command delegate when one is set. The item also keeps detector types as properties keyed by
 * type ID plus DetectorType.TypeIDOffset. The error and general types are added at construction,
 * and AddDetectorType and RemoveDetectorType ignore their IDs, so those two stay in place.
 */
using System;
using VeltaRio.OPCServer;

namespace VeltaRio.BISOPC
{
    internal class CMDItem : DeviceItem
    {
        public enum PropertyID
        {
            Description = 101,
            LearnsNewAddresses = 5558,
        }

        private ReceiveXMLCommand commandDelegate;
        private const string pathCmdItem = "CMD";
        internal ReceiveXMLCommand CommandDelegate { set { commandDelegate = value; } }

        public override string Value
        {
            set
            {
                // The value is stored before the delegate runs, so the delegate sees the item
                // already updated; with no delegate the write is only stored.
                base.Value = value;
                if (commandDelegate != null)
                {
                    commandDelegate(value);
                }
            }
        }

        public CMDItem()
        {
            this.Path = pathCmdItem;
            AddDefaultItemTypes();
            LearnsNewAddresses = true;
        }

        public bool LearnsNewAddresses
        {
            get
            {
                bool result = false;

                DeviceItemProperty property = FindProperty(((int)PropertyID.LearnsNewAddresses).ToString());
                if (property != null)
                {
                    // Only the exact text "false" reads as false, so "False" or any other text
                    // reads true; an absent property reads false.
                    result = (property.Value == "false") ? false : true;
                }
                return result;
            }
            set
            {
                DeviceItemProperty property = new DeviceItemProperty();
                property.Name = ((int)PropertyID.LearnsNewAddresses).ToString();
                property.Description = PropertyID.LearnsNewAddresses.ToString();
                // Lowercased because bool.ToString gives "False", which the getter's comparison
                // with "false" would treat as true.
                property.Value = value.ToString().ToLower();
                AddProperty(property);
            }
        }

        private void AddDefaultItemTypes()
        {
            GeneralDetectorType generalItem = new GeneralDetectorType();
            ErrorItemType errorItem = new ErrorItemType();

            AddProperty(errorItem);
            AddProperty(generalItem);
        }

        public void AddDetectorType(DetectorType detectorType)
        {
            // Types carrying the built-in IDs are ignored, so the defaults added in the
            // constructor cannot be replaced here.
            if (detectorType.ID != ErrorItemType.TypeID && detectorType.ID != GeneralDetectorType.TypeID)
            {
                AddProperty(detectorType);
            }
        }

        public DetectorType GetDetectorType(int detectorTypeID)
        {
            // Returns null when no property has that key or the property found is not a
            // DetectorType.
            return FindProperty((detectorTypeID + DetectorType.TypeIDOffset).ToString()) as DetectorType;
        }

        public void RemoveDetectorType(int detectorTypeID)
        {
            if (detectorTypeID != ErrorItemType.TypeID && detectorTypeID != GeneralDetectorType.TypeID)
            {
                RemoveProperty((detectorTypeID + DetectorType.TypeIDOffset).ToString());
            }
        }
    }
}
