using System;

namespace Suitcase {
  /// <summary>
  /// This class encapsulates a hint for finding a plugin. This hint can be what type the
  /// value is (registry, file path, etc) and the associated value.
  /// </summary>
  public class LocatorHint {

    public enum HintType {
      kRegEntry,
      kStartMenuPath,
      kProgramFilesPath
    };

    public LocatorHint(HintType type, string value) {
      hintType = type;
      value1 = value;
    }

      /// <summary>
      /// Use this overload for hints that need a second value; with the one-value constructor
      /// Value2 stays an empty string.
      /// </summary>
      public LocatorHint(HintType type, string value1, string value2)
      {
          hintType = type;
          this.value1 = value1;
          this.value2 = value2;
      }


      public HintType Type {
      get {return hintType;}
    }

    public string Value1 {
      get {return value1;}
    }
      
    public string Value2
      {
          get { return value2; }
      }

      /// <summary>
      /// Both values start empty rather than null, so readers never need a null check.
      /// </summary>
      string value1 = String.Empty;
      string value2 = String.Empty;

      HintType hintType;
  }
}
