/*
 * Base model whose constructor assigns a fresh GUID string as Id; the timestamps and version stay
 * unset until callers fill them.
 */
using System;

namespace ResultatsLotoApp.Models
{

    public class BaseDataObject : Helpers.ObservableObject
    {
        public BaseDataObject ()
        {
            Id = Guid.NewGuid ().ToString ();
        }  
		
		public string Id { get; set; }
		public DateTimeOffset CreatedAt { get; set; }
		public DateTimeOffset UpdatedAt { get; set; }
		public string AzureVersion { get; set; }
    }  

}
