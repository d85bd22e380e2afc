namespace HIT.Properties
{
    internal class Resources
    {
        internal static System.Resources.ResourceManager ResourceManager { get; } = new System.Resources.ResourceManager("HIT.Properties.Resources", typeof(Resources).Assembly);

        internal static byte[] whitels => (byte[])ResourceManager.GetObject("whitels");
    }
}
