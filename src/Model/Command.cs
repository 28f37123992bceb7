using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace VelreFen.Iot.Middleware.Model.Reflection.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class Command : Attribute
    {
        public Command(string name) { Name = name; }

        public string Name { get; }

        /// <summary>Returns the types of the assembly that carry at least one Command.</summary>
        public static IEnumerable<Type> GetTypesWithCommandAttribute(Assembly assembly)
        {
            return assembly.GetTypes().Where(type => type.IsDefined(typeof(Command)));
        }
    }
}
