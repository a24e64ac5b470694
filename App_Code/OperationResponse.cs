using System;
using System.Collections.Generic;

namespace App_Code
{
    /// <summary>
    /// The answer of a page method: whether the operation succeeded, its texts and what it returns
    /// (the same shape as templateCC's own OperationResponse).
    /// </summary>
    [Serializable]
    public struct OperationResponse
    {
        public Guid Identifier { get; set; }

        public bool OperationStatus { get; set; }

        public string Heading { get; set; }

        public string Description { get; set; }

        public string ErrorDescription { get; set; }

        public List<string> ReturnVariables { get; set; }

        public List<object> ReturnObjs { get; set; }
    }
}
