namespace BelvaLor.Controler
{
  using System.Drawing;

  using BelvaLor.Core;
  using BelvaLor.DataAccess;
  using BelvaLor.Info;
  using BelvaLor.Kernel.Settings;

  /// <summary>
  ///   Ralbevan Controler
  /// </summary>
  public class RalbevanControler
  {
    /// <summary>
    ///   C_MALE_LOW
    /// </summary>
    private const int C_MALE_LOW = 94;

    /// <summary>
    ///   C_MALE_HIGH
    /// </summary>
    private const int C_MALE_HIGH = 102;

    /// <summary>
    ///   C_FEMALE_LOW
    /// </summary>
    private const int C_FEMALE_LOW = 80;

    /// <summary>
    ///   C_FEMALE_HIGH
    /// </summary>
    private const int C_FEMALE_HIGH = 88;

    /// <summary>
    ///   RalbevanControler
    /// </summary>
    private RalbevanControler()
    {
    }

    /// <summary>
    /// gets the bellyrange as string
    /// </summary>
    /// <param name="sex"></param>
    /// <returns></returns>
    public static string GetBellyRange(SexEnum sex)
    {
      string result = string.Empty;
      // Any value other than Male uses the female limits.
      if (sex == SexEnum.Male)
      {
        // Only the lower limit is shown, for example "<94 cm" for men and "<80 cm" for everyone
        // else.
        result = string.Format("<{0:N0} cm", C_MALE_LOW, C_MALE_HIGH);
      }
      else
      {
        result = string.Format("<{0:N0} cm", C_FEMALE_LOW, C_FEMALE_HIGH);
      }

      return result;
    }

    /// <summary>
    /// gets the bellyline-color for the specified belly-length
    /// </summary>
    /// <param name="sex"></param>
    /// <param name="length"></param>
    /// <returns></returns>
    public static Color GetBellylengthColor(SexEnum sex, double length)
    {
      // Gray never survives, because both branches assign a color.
      Color result = Color.Gray;
      if (sex == SexEnum.Male)
      {
        result = Color.Green;
        // Yellow starts at the lower limit inclusive, and red starts only above the upper limit. A
        // man at 94 or 102 cm is yellow and at 102.1 cm red. A woman at 80 cm is yellow and at
        // 88.5 cm red.
        if (C_MALE_LOW <= length)
        {
          result = Color.Yellow;
        }

        if (C_MALE_HIGH < length)
        {
          result = Color.Red;
        }
      }
      else
      {
        result = Color.Green;
        if (C_FEMALE_LOW <= length)
        {
          result = Color.Yellow;
        }

        if (C_FEMALE_HIGH < length)
        {
          result = Color.Red;
        }
      }

      return result;
    }
  }
}
