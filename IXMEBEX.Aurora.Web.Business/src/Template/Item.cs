using System;
using System.Collections.Generic;

namespace IXMEBEX.Aurora.Web.Business.Template
{
    /// <summary>
    /// 
    /// </summary>
    [Serializable]
    public class Item
    {
        int itemId;
        /// <summary>
        /// Gets or sets the ITEM ID.
        /// </summary>
        public int ItemID
        {
            get { return itemId; }
            set { itemId = value; }
        }

        string itemName;
        /// <summary>
        /// Gets or sets the name of the ITEM.
        /// </summary>
        public string ItemName
        {
            get { return itemName; }
            set { itemName = value; }
        }

        string helpId;
        /// <summary>
        /// Gets or sets the HELP ID.
        /// </summary>
        public string HelpId
        {
            get { return helpId; }
            set { helpId = value; }
        }

        /// <summary>
        /// Holds the codes as a single string, not as a list.
        /// </summary>
        string ebuTestCodes;
        /// <summary>
        /// Gets or sets the EBU test codes.
        /// </summary>
        public string EBUTestCodes
        {
            get { return ebuTestCodes; }
            set { ebuTestCodes = value; }
        }

        bool referenceDecoderIcon;
        /// <summary>
        /// Gets or sets a value indicating whether [reference decoder icon].
        /// </summary>
        public bool ReferenceDecoderIcon
        {
            get { return referenceDecoderIcon; }
            set { referenceDecoderIcon = value; }
        }

        bool gpuAccelerated;
        /// <summary>
        /// Gets or sets a value indicating whether [GPU accelerated].
        /// </summary>
        public bool GPUAccelerated
        {
            get { return gpuAccelerated; }
            set { gpuAccelerated = value; }
        }

        bool isDemuxAndDecodeNotRequired;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is demux and decode not required.
        /// </summary>
        public bool IsDemuxAndDecodeNotRequired
        {
            get { return isDemuxAndDecodeNotRequired; }
            set { isDemuxAndDecodeNotRequired = value; }
        }

        bool mxfDeepAnalysis;
        /// <summary>
        /// Gets or sets a value indicating whether [MXF deep analysis].
        /// </summary>
        public bool MXFDeepAnalysis
        {
            get { return mxfDeepAnalysis; }
            set { mxfDeepAnalysis = value; }
        }

        string helpText;
        /// <summary>
        /// Gets or sets the help text.
        /// </summary>
        public string HelpText
        {
            get { return helpText; }
            set { helpText = value; }
        }

        /// <summary>
        /// The roll values are strings and are used only when IsPrePostRoll is set.
        /// </summary>
        string defaultPreRoll;
        /// <summary>
        /// Gets or sets the default pre roll.
        /// </summary>
        public string DefaultPreRoll
        {
            get { return defaultPreRoll; }
            set { defaultPreRoll = value; }
        }

        string defaultPostRoll;
        /// <summary>
        /// Gets or sets the default post roll.
        /// </summary>
        public string DefaultPostRoll
        {
            get { return defaultPostRoll; }
            set { defaultPostRoll = value; }
        }

        bool isPrePostRoll;
        /// <summary>
        /// Gets or sets a value indicating whether [is pre post roll].
        /// </summary>
        public bool IsPrePostRoll
        {
            get { return isPrePostRoll; }
            set { isPrePostRoll = value; }
        }

        bool isActive;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        /// <summary>
        /// Sets the sort position among the items of its category.
        /// </summary>
        int displayOrder;
        /// <summary>
        /// Gets or sets the display order.
        /// </summary>
        public int DisplayOrder
        {
            get { return displayOrder; }
            set { displayOrder = value; }
        }

        string extraName;
        public string ExtraName
        {
            get { return extraName; }
            set { extraName = value; }
        }
        string fullTestName;

        /// <summary>
        /// Controls whether a template may hold this item more than once.
        /// </summary>
        bool allowMultipleInstance;
        public bool AllowMultipleInstance {
            get {
                return allowMultipleInstance;
            }
            set {
                allowMultipleInstance = value;
            }
        }

        /// <summary>
        /// Marks items whose setup offers a correction profile choice.
        /// </summary>
        bool hasAutoFixControl;
        public bool HasAutoFixControl {
            get {
                return hasAutoFixControl;
            }
            set {
                hasAutoFixControl = value;
            }
        }
        public string FullTestName
        {
            get { return fullTestName; }
            set { fullTestName = value; }
        }

        /// <summary>
        /// Starts as an empty list rather than null, so callers can add tests without checking; the
        /// setter can still assign null.
        /// </summary>
        List<Test> testList = new List<Test>();
        public List<Test> TestList
        {
            get { return testList; }
            set { testList = value; }
        }
    }
    /// <summary>
    /// 
    /// </summary>
    [Serializable]
    public class ItemCategory
    {
        int categoryId;
        public int CategoryID
        {
            get { return categoryId; }
            set { categoryId = value; }
        }

        string categoryName;
        /// <summary>
        /// Gets or sets the name of the category.
        /// </summary>
        public string CategoryName
        {
            get { return categoryName; }
            set { categoryName = value; }
        }

        bool isActive;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        int displayOrder;
        /// <summary>
        /// Gets or sets the display order.
        /// </summary>
        public int DisplayOrder
        {
            get { return displayOrder; }
            set { displayOrder = value; }
        }

        /// <summary>
        /// Starts as an empty list, so a category with no items still enumerates safely.
        /// </summary>
        List<Item> itemsList = new List<Item>();
        /// <summary>
        /// Gets or sets the items list.
        /// </summary>
        public List<Item> ItemsList
        {
            get { return itemsList; }
            set { itemsList = value; }
        }
    }
}
