namespace BelvaLor.Controler
{
  using System;
  using System.Collections;
  using System.Drawing.Imaging;
  using System.Reflection;

  /// <summary>
  /// Pseudo enumeration for class PrintControllerWithStatusDialog.
  /// Used to set the image format sent to the printer.
  /// 
  /// http://www.codeproject.com/Articles/1247/PrintControllerWithStatusDialog-Finally-Explained
  /// </summary>
  internal class PrintControllerFormat
  {
    /// <summary>
    /// _Name
    /// </summary>
    private string _Name = string.Empty;

    /// <summary>
    /// _Format
    /// </summary>
    private ImageFormat _Format = null;

    /// <summary>
    /// _Codec
    /// </summary>
    private ImageCodecInfo _Codec = null;

    /// <summary>
    ///   PrintControllerFormat
    /// </summary>
    private PrintControllerFormat()
    {
    }

    /// <summary>
    /// Gets the name of the format: e.g. 'Gif'
    /// </summary>
    public string Name
    {
      get
      {
        // The name of the static ImageFormat property, for example "Png".
        return this._Name;
      }
    }

    /// <summary>
    /// Gets the .NET format (aka File Extension)
    /// </summary>
    public ImageFormat Format
    {
      get
      {
        // The shared static ImageFormat instance read through reflection.
        return this._Format;
      }
    }

    /// <summary>
    /// Gets the Codec if available
    /// </summary>
    public ImageCodecInfo Codec
    {
      get
      {
        // Null when no installed encoder matches this format.
        return this._Codec;
      }
    }

    /// <summary>
    /// Iterates through the available .NET 'Default' Formats and 
    /// returns them in a PrintControllerFormat Array
    /// </summary>
    public static PrintControllerFormat[] Formats
    {
      get
      {
        // Each read runs reflection over ImageFormat again and queries the installed encoders
        // again. Every call therefore returns a new array with new PrintControllerFormat objects.
        ArrayList names = new ArrayList();

        // get a Type
        Type imageFormatType = typeof(ImageFormat);

        // iterate through all the properties
        foreach (PropertyInfo pi in imageFormatType.GetProperties(
          BindingFlags.Public | BindingFlags.Static))
        {

          // make sure property type is ImageFormat
          if (pi.PropertyType == imageFormatType)
          {

            // create a new PrintControllerFormat
            PrintControllerFormat pcfn = new PrintControllerFormat();

            // set the name
            pcfn._Name = pi.Name;
            // set the format
            pcfn._Format = (ImageFormat)pi.GetValue(null, null);
            // set the codec
            pcfn._Codec = GetImageCodecInfo(pcfn._Format);
            // add to the array list
            names.Add(pcfn);

          }

        }

        // create array of PrintControllerFormats
        PrintControllerFormat[] aPcfn = new PrintControllerFormat[names.Count];
        // copy to the array
        names.CopyTo(aPcfn);
        // complete!
        return aPcfn;

      }
    }

    /// <summary>
    /// Gets the codec for the given image format
    /// </summary>
    /// <param name="format">format to find codec for</param>
    /// <returns>CodecInfo</returns>
    public static ImageCodecInfo GetImageCodecInfo(ImageFormat format)
    {
      // get all codecs
      ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();

      // iterate
      foreach (ImageCodecInfo codec in codecs)
      {
        // compare the format
        if (codec.FormatID == format.Guid)
        {
          // The first encoder whose FormatID equals the format's Guid is returned. A format with
          // no installed encoder falls through to null.
          return codec;
        }

      }

      // no codec!
      return null;

    }

  }
}
