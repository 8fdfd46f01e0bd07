using Grasshopper.Kernel;
using System;

namespace Melrotix.Carbonscape
{
    public class CarbonscapeAssemblyInfo : GH_AssemblyInfo
    {
        public override string Description => "CarbonSpace, platform for early phase material impact assessments";

        public override string Name => "CarbonSpace";

        public override string Version => "2.1.4";

        public override Guid Id => new Guid("{2A6E68BF-154D-4BB7-AEC1-33BD9417B369}");

        public override string AuthorName => "MELROTIX NEXT, Sam Example";

        public override string AuthorContact => "https://maker.example";
    }


}
