using System;
using System.Collections.Generic;

namespace SPACommon
{
    /// <summary>
    /// Lists Microsoft Project's user-definable task fields and the kind of value each holds.
    /// </summary>
    public class ProjectCriteriaManager
    {
        // A field type is a field's name less its number; Project has no integer-only field.
        private static readonly Dictionary<string, CriteriaInputType> fieldTypeInputTypes = new Dictionary<string, CriteriaInputType>
        {
            { "Flag", CriteriaInputType.Bool },
            { "Text", CriteriaInputType.String },
            { "Number", CriteriaInputType.Number }
        };

        public List<CriteriaInput> GetUserFieldsOfType(CriteriaInputType inputType)
        {
            // Integer gives an empty list, since no field type maps to it.
            return GetUserFields().FindAll(p => p.InputType == inputType);
        }

        public List<CriteriaInput> GetUserFieldsOfFieldType(string fieldType)
        {
            // fieldType must be a name without digits, so "Flag1" matches nothing.
            return GetUserFields().FindAll(p => FieldTypeOf(p.FieldType) == fieldType);
        }

        private static string FieldTypeOf(CriteriaFieldType field)
        {
            // Trailing digits are dropped: Flag12 gives Flag, Text3 gives Text.
            return field.ToString().TrimEnd("0123456789".ToCharArray());
        }

        private static List<CriteriaInput> GetUserFields()
        {
            var fields = new List<CriteriaInput>();
            foreach (CriteriaFieldType field in Enum.GetValues(typeof(CriteriaFieldType)))
            {
                // A field whose name, less its digits, is missing from the dictionary throws
                // KeyNotFoundException here on every call.
                fields.Add(new CriteriaInput { FieldType = field, InputType = fieldTypeInputTypes[FieldTypeOf(field)] });
            }
            return fields;
        }
    }
}
