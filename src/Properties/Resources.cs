namespace SoldeMex.Properties
{
    internal class Resources
    {
    }

    internal class Settings
    {
    }
}
