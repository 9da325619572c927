using System;
using System.IO;
using System.Reflection;

namespace Dravaza.Application.Model
{
    public class AssemblyInfo
    {
        public AssemblyInfo(Assembly assembly)
        {
            Assembly = assembly;
        }
        public Assembly Assembly { get; protected set; }
        public string Company
        {
            get { return GetAttributeValue<AssemblyCompanyAttribute>(a => a.Company); }
        }
        public string Product
        {
            get { return GetAttributeValue<AssemblyProductAttribute>(a => a.Product); }
        }
        public string Version
        {
            get
            {
                var result = string.Empty;

                var version = Assembly.GetName().Version;
                if (version != null)
                {
                    result = $"{version.Major}.{version.Minor}.{version.Build}.{version.Revision}";
                }

                return result;
            }
        }
        public string Description
        {
            get { return GetAttributeValue<AssemblyDescriptionAttribute>(a => a.Description); }
        }
        public string Copyright
        {
            get { return GetAttributeValue<AssemblyCopyrightAttribute>(a => a.Copyright); }
        }
        public string Title
        {
            get { return GetAttributeValue<AssemblyTitleAttribute>(a => a.Title, Path.GetFileNameWithoutExtension(Assembly.CodeBase)); }
        }
        protected string GetAttributeValue<TAttr>(Func<TAttr, string> resolveFunc, string defaultResult = null) where TAttr : Attribute
        {
            var attributes = Assembly.GetCustomAttributes(typeof(TAttr), false);

            if (attributes.Length > 0)
            {
                return resolveFunc((TAttr)attributes[0]);
            }
            return defaultResult;
        }
    }
}
