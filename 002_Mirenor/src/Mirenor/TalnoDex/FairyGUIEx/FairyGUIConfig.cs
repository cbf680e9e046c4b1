/*
 * Sets global FairyGUI defaults for font, button sound volume and input highlight colour, and
 * makes the factory create CustomGLoader for loaders.
 */
using FairyGUI;
using UnityEngine;

namespace Mirenor.TalnoDex.FairyGUIEx
{
    public class FairyGUIConfig
    {
        public static void Init()
        {
            UIConfig.defaultFont = Mirenor.TalnoDex.I18n.I18nMgr.GetFont();
            UIConfig.buttonSoundVolumeScale = 1f;
            UIConfig.inputHighlightColor = Color.magenta;
            UIObjectFactory.SetLoaderExtension(typeof(CustomGLoader));
        }
    }
}
