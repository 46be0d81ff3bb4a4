/*
 * Event data for a file import that carries only an IsError flag; Empty is one shared default
 * instance whose IsError starts false.
 */
using System;

namespace BelvaLor.Definitions
{
    public class ImportFileEventArgs : EventArgs
    {

        public static readonly ImportFileEventArgs Empty = new ImportFileEventArgs();

        public bool IsError{get;set;}

        public ImportFileEventArgs()
        {
            
        }
    }
}
