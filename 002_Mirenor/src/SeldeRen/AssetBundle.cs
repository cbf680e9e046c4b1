/** this file is auto gennerated by assetbundle tool >. **/

namespace SeldeRen
{
  /// <summary>
  /// Each class here names one asset bundle: BundleName is the bundle to fetch, and the other
  /// constants are asset names inside it, all in upper case. Because they are const, the values are
  /// copied into calling code at compile time, so a change reaches callers only when those callers
  /// are rebuilt.
  /// </summary>
  public class Fairygui_arshow
  {
    //AB包名字, 用于获取AB包,与编辑器代码无关
    public const string BundleName = "FAIRYGUI_ARSHOW";
    // 包含资源, 用于加载指定资源
    public const string ARSHOW = "ARSHOW";
    /// <summary>
    /// Names after the first one are the package name, an @ and a suffix: ATLAS0, an ATLAS_ tag
    /// kept exactly as written, or SPRITES.
    /// </summary>
    public const string ARSHOW_ATLAS0 = "ARSHOW@ATLAS0";
    public const string ARSHOW_ATLAS_U9ES1M = "ARSHOW@ATLAS_U9ES1M";
    public const string ARSHOW_SPRITES = "ARSHOW@SPRITES";
  }

  public class Fairygui_bookdetail
  {
    //AB包名字, 用于获取AB包,与编辑器代码无关
    public const string BundleName = "FAIRYGUI_BOOKDETAIL";
    // 包含资源, 用于加载指定资源
    public const string BOOKDETAIL = "BOOKDETAIL";
    /// <summary>
    /// Numbered atlases run from 0 to 3 here, followed by two tagged atlases and SPRITES.
    /// </summary>
    public const string BOOKDETAIL_ATLAS0 = "BOOKDETAIL@ATLAS0";
    public const string BOOKDETAIL_ATLAS1 = "BOOKDETAIL@ATLAS1";
    public const string BOOKDETAIL_ATLAS2 = "BOOKDETAIL@ATLAS2";
    public const string BOOKDETAIL_ATLAS3 = "BOOKDETAIL@ATLAS3";
    public const string BOOKDETAIL_ATLAS_IUHV2S = "BOOKDETAIL@ATLAS_IUHV2S";
    public const string BOOKDETAIL_ATLAS_OS2I2A = "BOOKDETAIL@ATLAS_OS2I2A";
    public const string BOOKDETAIL_SPRITES = "BOOKDETAIL@SPRITES";
  }

  public class Fairygui_bookslides
  {
    //AB包名字, 用于获取AB包,与编辑器代码无关
    public const string BundleName = "FAIRYGUI_BOOKSLIDES";
    // 包含资源, 用于加载指定资源
    public const string BOOKSLIDES = "BOOKSLIDES";
    /// <summary>
    /// This package has no numbered atlas, only four tagged ones before SPRITES.
    /// </summary>
    public const string BOOKSLIDES_ATLAS_NHQGD = "BOOKSLIDES@ATLAS_NHQGD";
    public const string BOOKSLIDES_ATLAS_NHQGE = "BOOKSLIDES@ATLAS_NHQGE";
    public const string BOOKSLIDES_ATLAS_OLDM8 = "BOOKSLIDES@ATLAS_OLDM8";
    public const string BOOKSLIDES_ATLAS_OLDM9 = "BOOKSLIDES@ATLAS_OLDM9";
    public const string BOOKSLIDES_SPRITES = "BOOKSLIDES@SPRITES";
  }

  public class Fairygui_common
  {
    //AB包名字, 用于获取AB包,与编辑器代码无关
    public const string BundleName = "FAIRYGUI_COMMON";
    // 包含资源, 用于加载指定资源
    public const string COMMON = "COMMON";
    /// <summary>
    /// The smaller packages below follow the same layout with a single ATLAS0 and SPRITES.
    /// </summary>
    public const string COMMON_ATLAS0 = "COMMON@ATLAS0";
    public const string COMMON_SPRITES = "COMMON@SPRITES";
  }

  public class Fairygui_gallery
  {
    //AB包名字, 用于获取AB包,与编辑器代码无关
    public const string BundleName = "FAIRYGUI_GALLERY";
    // 包含资源, 用于加载指定资源
    public const string GALLERY = "GALLERY";
    public const string GALLERY_ATLAS0 = "GALLERY@ATLAS0";
    public const string GALLERY_SPRITES = "GALLERY@SPRITES";
  }

  /// <summary>
  /// LOGIN lists no atlas entry, only the package and its SPRITES.
  /// </summary>
  public class Fairygui_login
  {
    //AB包名字, 用于获取AB包,与编辑器代码无关
    public const string BundleName = "FAIRYGUI_LOGIN";
    // 包含资源, 用于加载指定资源
    public const string LOGIN = "LOGIN";
    public const string LOGIN_SPRITES = "LOGIN@SPRITES";
  }

  public class Fairygui_talnodex
  {
    //AB包名字, 用于获取AB包,与编辑器代码无关
    public const string BundleName = "FAIRYGUI_TALNODEX";
    // 包含资源, 用于加载指定资源
    public const string TALNODEX = "TALNODEX";
    /// <summary>
    /// One numbered atlas and five tagged ones whose tags differ only in the last digit, 664 to
    /// 668.
    /// </summary>
    public const string TALNODEX_ATLAS0 = "TALNODEX@ATLAS0";
    public const string TALNODEX_ATLAS_AZM664 = "TALNODEX@ATLAS_AZM664";
    public const string TALNODEX_ATLAS_AZM665 = "TALNODEX@ATLAS_AZM665";
    public const string TALNODEX_ATLAS_AZM666 = "TALNODEX@ATLAS_AZM666";
    public const string TALNODEX_ATLAS_AZM667 = "TALNODEX@ATLAS_AZM667";
    public const string TALNODEX_ATLAS_AZM668 = "TALNODEX@ATLAS_AZM668";
    public const string TALNODEX_SPRITES = "TALNODEX@SPRITES";
  }

  public class Fairygui_qrcode
  {
    //AB包名字, 用于获取AB包,与编辑器代码无关
    public const string BundleName = "FAIRYGUI_QRCODE";
    // 包含资源, 用于加载指定资源
    public const string QRCODE = "QRCODE";
    public const string QRCODE_ATLAS0 = "QRCODE@ATLAS0";
    public const string QRCODE_SPRITES = "QRCODE@SPRITES";
  }

  public class Fairygui_storyalbum
  {
    //AB包名字, 用于获取AB包,与编辑器代码无关
    public const string BundleName = "FAIRYGUI_STORYALBUM";
    // 包含资源, 用于加载指定资源
    public const string STORYALBUM = "STORYALBUM";
    public const string STORYALBUM_ATLAS0 = "STORYALBUM@ATLAS0";
    public const string STORYALBUM_SPRITES = "STORYALBUM@SPRITES";
  }

  /// <summary>
  /// A bundle holding a single asset whose name equals the bundle name.
  /// </summary>
  public class Hssd
  {
    //AB包名字, 用于获取AB包,与编辑器代码无关
    public const string BundleName = "HSSD";
    // 包含资源, 用于加载指定资源
    public const string HSSD = "HSSD";
  }

  /// <summary>
  /// Unlike the packages above, these names carry no @ suffix; FAIRYGUI_CHINESE and
  /// FAIRYGUI_ENGLISH are asset names inside I18NBIN, not bundle names.
  /// </summary>
  public class I18nbin
  {
    //AB包名字, 用于获取AB包,与编辑器代码无关
    public const string BundleName = "I18NBIN";
    // 包含资源, 用于加载指定资源
    public const string FAIRYGUI_CHINESE = "FAIRYGUI_CHINESE";
    public const string FAIRYGUI_ENGLISH = "FAIRYGUI_ENGLISH";
    public const string I18NDATA = "I18NDATA";
  }

  /// <summary>
  /// Twenty-five names, UV1 to UV25, each equal to its constant's name. They are listed in string
  /// order, so UV10 to UV19 come right after UV1, and UV2 is followed by UV20.
  /// </summary>
  public class Modeldefaultuv
  {
    //AB包名字, 用于获取AB包,与编辑器代码无关
    public const string BundleName = "MODELDEFAULTUV";
    // 包含资源, 用于加载指定资源
    public const string UV1 = "UV1";
    public const string UV10 = "UV10";
    public const string UV11 = "UV11";
    public const string UV12 = "UV12";
    public const string UV13 = "UV13";
    public const string UV14 = "UV14";
    public const string UV15 = "UV15";
    public const string UV16 = "UV16";
    public const string UV17 = "UV17";
    public const string UV18 = "UV18";
    public const string UV19 = "UV19";
    public const string UV2 = "UV2";
    public const string UV20 = "UV20";
    public const string UV21 = "UV21";
    public const string UV22 = "UV22";
    public const string UV23 = "UV23";
    public const string UV24 = "UV24";
    public const string UV25 = "UV25";
    public const string UV3 = "UV3";
    public const string UV4 = "UV4";
    public const string UV5 = "UV5";
    public const string UV6 = "UV6";
    public const string UV7 = "UV7";
    public const string UV8 = "UV8";
    public const string UV9 = "UV9";
  }

}
