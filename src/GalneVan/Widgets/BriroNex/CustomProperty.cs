/*
 * CustomProperty holds a fixed name, value, read-only flag, visibility, category and description.
 * CustomPropertyGridClass collects them and, as an ICustomTypeDescriptor, gives a PropertyGrid one
 * descriptor for each visible property in insertion order, carrying its category and description
 * as attributes. Each descriptor reads the value straight from its CustomProperty and ignores
 * writes, so the grid shows values but keeps no edits. AttachmentPropertyDetails is a plain holder
 * of four string properties.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// One property shown in a PropertyGrid under its name, category and description.
    /// </summary>
    internal class CustomProperty
    {
        public CustomProperty(string p_name, object p_value, bool p_readOnly, bool p_visible, string p_category, string p_description)
        {
            Name = p_name;
            Value = p_value;
            ReadOnly = p_readOnly;
            Visible = p_visible;
            Category = p_category;
            Description = p_description;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
        public bool ReadOnly { get; private set; }
        public bool Visible { get; private set; }
        public string Category { get; private set; }
        public string Description { get; private set; }

        /// <summary>
        /// Equality is by Name alone, compared case-sensitively, so two properties with the same
        /// name but different values are equal and Contains finds a property by name; two null
        /// names are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            CustomProperty other = obj as CustomProperty;
            return other != null && other.Name == Name;
        }

        public override int GetHashCode()
        {
            // Consistent with Equals: a null name hashes as the empty string.
            return (Name ?? string.Empty).GetHashCode();
        }
    }

    /// <summary>
    /// A collection of CustomProperty that a PropertyGrid shows as the properties of one object.
    /// </summary>
    internal class CustomPropertyGridClass : CollectionBase, ICustomTypeDescriptor
    {
        /// <summary>
        /// Appends without checking Contains, so two properties with the same name can both be
        /// listed.
        /// </summary>
        public void Add(CustomProperty p_property)
        {
            List.Add(p_property);
        }

        public bool Contains(CustomProperty p_property)
        {
            return List.Contains(p_property);
        }

        /// <summary>
        /// The attributes filter is not applied; invisible properties are left out, and the rest
        /// keep the order in which they were added.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            ArrayList descriptors = new ArrayList();
            foreach (CustomProperty property in List)
            {
                if (property.Visible)
                    descriptors.Add(new CustomPropertyDescriptor(property));
            }
            return new PropertyDescriptorCollection((PropertyDescriptor[])descriptors.ToArray(typeof(PropertyDescriptor)));
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        /// <summary>
        /// Passing true makes TypeDescriptor return the default answers without calling back into
        /// this ICustomTypeDescriptor, which would otherwise recurse.
        /// </summary>
        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        /// <summary>
        /// Null means the grid selects no property by default.
        /// </summary>
        public PropertyDescriptor GetDefaultProperty() { return null; }
        public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
        public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
        /// <summary>
        /// The descriptors never use the owner, since each one holds its own CustomProperty.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }

        private class CustomPropertyDescriptor : PropertyDescriptor
        {
            private readonly CustomProperty m_property;

            public CustomPropertyDescriptor(CustomProperty p_property)
                : base(p_property.Name, new Attribute[] { new CategoryAttribute(p_property.Category), new DescriptionAttribute(p_property.Description) })
            {
                m_property = p_property;
            }

            public override Type ComponentType { get { return typeof(CustomPropertyGridClass); } }
            public override bool IsReadOnly { get { return m_property.ReadOnly; } }
            /// <summary>
            /// A null value is typed as string, so it shows as empty text; otherwise the value's
            /// runtime type decides which converter and editor the grid uses.
            /// </summary>
            public override Type PropertyType { get { return m_property.Value == null ? typeof(string) : m_property.Value.GetType(); } }
            public override bool CanResetValue(object component) { return false; }
            public override object GetValue(object component) { return m_property.Value; }
            public override void ResetValue(object component) { }
            /// <summary>
            /// Edits are discarded, and with ShouldSerializeValue false no value is treated as
            /// changed from its default.
            /// </summary>
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }

    /// <summary>
    /// The properties of an attachment shown in the attachment properties tab.
    /// </summary>
    internal class AttachmentPropertyDetails
    {
        /// <summary>
        /// All four are strings, so sizes and times arrive already formatted by whoever fills them.
        /// </summary>
        public string Name { get; set; }
        public string SizeInBytes { get; set; }
        public string CreationTime { get; set; }
        public string LastModificationTime { get; set; }
    }
}
