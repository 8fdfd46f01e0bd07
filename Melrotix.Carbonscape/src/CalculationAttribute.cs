namespace Melrotix.Carbonscape
{
    /// <summary>
    /// Plain data holder; despite the name it does not derive from System.Attribute.
    /// </summary>
    public class CalculationAttribute
    {
        /// <summary>
        /// Name of the calculation
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description of the calculation
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Category for sorting in the ui
        /// </summary>
        public string Category { get; set; }
    }
}
