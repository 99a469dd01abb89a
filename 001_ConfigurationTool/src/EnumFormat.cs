/*
 * Picks the serializer pair and, for directory stores, the file extension.
 */
namespace ConfigurationTool
{
    public enum EnumFormat
    {
        XML, Binary
    }
}
