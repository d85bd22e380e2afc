// Stand-in for R2API: its submodule attribute and LanguageAPI.
namespace R2API
{
    public static class LanguageAPI
    {
        public static void Add(string key, string value) => RoR2.Language.strings[key] = value;
    }
}

namespace R2API.Utils
{
    public class R2APISubmoduleDependency : System.Attribute
    {
        public R2APISubmoduleDependency(params string[] submodules) { }
    }
}
