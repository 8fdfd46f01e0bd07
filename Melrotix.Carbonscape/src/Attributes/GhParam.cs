/*
 * Attribute that carries a name, nickname and description for a class or interface. Its static
 * helper turns the attribute found on a type into a Grasshopper instance description, and the
 * param constructors in this project call that helper.
 */
using System;
using Grasshopper.Kernel;

namespace Melrotix.Carbonscape.Attributes
{
    [AttributeUsage(
        AttributeTargets.Interface |
        AttributeTargets.Class,
        AllowMultiple = false)]
    public class GhParam : Attribute
    {
        public GhParam(string name, string nickname, string description)
        {
            Description = description;
            Name = name;
            NickName = nickname;
        }

        public string Description { get; set; }
        public string Name { get; set; }
        public string NickName { get; set; }
        public static GH_InstanceDescription GetParamDescription<T>(bool isParam = true)
        {
            // Looks on T itself, not on the calling param class. A type without the attribute
            // throws here rather than yielding a blank description.
            var attribute = (GhParam)GetCustomAttribute(typeof(T), typeof(GhParam));
            if (attribute == null)
            {
                throw new Exception($"Param of type {typeof(T)} has no attribute GhParam");
            }

            return new GH_InstanceDescription
            {
                Category = CarbonConfig.Category,
                SubCategory = isParam ? CarbonConfig.ParamCategory : CarbonConfig.ConstructCategory,
                Description = attribute?.Description,
                Name = attribute?.Name,
                NickName = attribute?.NickName,
            };
        }
    }
}
