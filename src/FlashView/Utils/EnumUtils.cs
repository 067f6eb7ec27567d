/*
 * Returns the Description attribute text of an enum value, falling back to the value's name when
 * the member has no such attribute.
 */
namespace FlashView.Utils
{
    using System;
    using System.ComponentModel;
    using System.Reflection;

    public static class EnumUtils
    {
        public static string GetEnumDescription(Enum enumInstance)
        {
            // Looks up the enum field whose name is the value's ToString result.
            MemberInfo[] memInfo = enumInstance.GetType().GetMember(enumInstance.ToString());
            object[] attributes = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

            foreach (object attribute in attributes)
            {
                DescriptionAttribute descriptionAttribute = attribute as DescriptionAttribute;

                if (descriptionAttribute != null)
                    return descriptionAttribute.Description;
            }

            return enumInstance.ToString();
        }
    }
}
