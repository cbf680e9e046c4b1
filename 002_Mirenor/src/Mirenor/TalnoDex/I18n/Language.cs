/*
 * Interface languages; Chinese is zero, so it is the default value.
 */
namespace Mirenor.TalnoDex.I18n
{
    public enum Language
    {
        Chinese,
        English,
    }
}
