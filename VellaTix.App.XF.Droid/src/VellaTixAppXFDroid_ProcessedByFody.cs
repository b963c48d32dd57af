/// <summary>
/// Holds three version strings as constants, for Fody, Realm and PropertyChanged; no member runs
/// code.
/// </summary>
internal class VellaTixAppXFDroid_ProcessedByFody
{
  #region top-level stuff

  internal const string FodyVersion           = "6.6.3.0";
  internal const string Realm                 = "10.14.0.0";
  internal const string PropertyChanged       = "3.4.1.0";

  #endregion top-level stuff


}
