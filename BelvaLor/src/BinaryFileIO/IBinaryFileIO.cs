using System;

namespace BelvaLor.BinaryFileIO
{
    /// <summary>
    /// Persists one object to the file named by Filename and reads it back.
    /// </summary>
    public interface IBinaryFileIO
    {
        String Filename { get; }
        /// <summary>
        /// save any object
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        Boolean Save(Object data);
        /// <summary>
        /// load saved object
        /// </summary>
        /// <returns></returns>
        Object Load();
    }

}
