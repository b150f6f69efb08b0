using System;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.Tasks;

namespace ModelProcessor.Settings
{
  /// <summary>
  /// Contains all settings to save and load.
  /// </summary>
  [GTXmlType("UiSettings")]
  public sealed class UiSettingsDM
    : IDeepCopyable<UiSettingsDM>, IEquatable<UiSettingsDM>, ISettingsDM
  {

    #region PROPERTIES

    #region UILanguage
    /// <summary>
    ///  A user can select the UI language.
    /// </summary>
    [field: GTXmlField("Language")]
    public Language UILanguage { get; set; }
    #endregion UILanguage

    #region UITheme
    /// <summary>
    ///  A user can select the UI theme.
    /// </summary>
    [field: GTXmlField("Theme")]
    public Theme UITheme { get; set; }
    #endregion UITheme

    /// <summary>
    /// Use for compatibility reasons.
    /// </summary>
    public string CreoDir
    {
      // Both accessors always throw, so any serializer or binding that touches this property fails
      // with this message.
      get { throw new InvalidOperationException("Try to get the path to the Creo Parametric directory!"); }

      set { throw new InvalidOperationException("Try to set the path to the Creo Parametric directory!"); }

    }

    /// <summary>
    /// The explicit ICloneable and IDeepCopyable implementations all forward to the typed Clone so
    /// every caller gets the same copy.
    /// </summary>
    object ICloneable.Clone()
    {
      return Clone();
    }

    ISettingsDM IDeepCopyable<ISettingsDM>.Clone()
    {
      return Clone();
    }

    #endregion PROPERTIES

    #region METHODS
    /// <summary>  
    /// Clone the member of the instance. 
    /// </summary>
    /// <param name="instance"> Clone the instance to be cloned from. </param>
    public void CloneFrom(object instance)
    {
      // Only language and theme are copied; CreoDir is left alone because touching it throws.
      var tmp = (UiSettingsDM)instance;
      this.UILanguage = tmp.UILanguage;
      this.UITheme = tmp.UITheme;
    }

    /// <summary>
    /// returns a deep copy of this instance.
    /// </summary>
    /// <returns></returns>
    public UiSettingsDM Clone()
    {
      var newInst = new UiSettingsDM();
      newInst.CloneFrom(this);
      return newInst;
    }

    /// <summary>    
    /// Equality test.  
    /// </summary>
    /// <param name="other">Instance to test for equality.</param>
    /// <returns>True, if all elements are equal.</returns>
    public bool Equals(UiSettingsDM other)
    {
      if (other == null) { return false; }
      if (object.ReferenceEquals(this, other)) { return true; }

      // Equality is decided by language and theme only, matching what CloneFrom copies.
      var result = true
            && UILanguage == other.UILanguage
            && UITheme == other.UITheme
        ;

      return result;
    }

    /// <summary>  
    /// Object Equals overload.  
    /// </summary>
    /// <param name="obj">Object to test for equality.</param>
    /// <returns>Returns the result of the Equals(...) overload.</returns>
    public override bool Equals(object obj)
    {
      return object.ReferenceEquals(this, obj) || Equals(obj as UiSettingsDM);
    }

    public override string ToString()
    {
      return $"UI Settings with Language {UILanguage} / Theme {UITheme}";
    }
    #endregion METHODS

    #region Interface properties
    /// <summary>
    /// The file name the settings are saved under; changing it leaves settings saved under the old
    /// name unread.
    /// </summary>
    public string FileName => "UI.xml";

    public string SettingsPageTitleKey => nameof(GTViewModelPalette.Resources.GlobalSettings_UiSettingsPage_Title);

    public string SettingsPageDescriptionKey => nameof(GTViewModelPalette.Resources.GlobalSettings_UiSettingsPage_Description);

    #endregion
  }
}
