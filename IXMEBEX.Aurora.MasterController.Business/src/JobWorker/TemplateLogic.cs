/*
 * Turns template data from the database into the template XML sent with a job, and maps
 * TemplateProcess result rows into ItemContract, TemplateContract, ItemTypeContract and
 * ItemUnitContract objects. GenerateTemplateXml builds the document from scratch. It loops over
 * item types and loads each type's template items. It groups consecutive item rows into Element
 * nodes through createElementNode and adds one test per active row through SplitExpressionNew,
 * which parses the stored expression according to ItemUnitId. GetNewTemplateXML instead reads a
 * stored XML document and appends the job's streams through AppendStreamInfoToTemplateXML. Many
 * methods catch exceptions, write only the message to the event log and return an empty or partly
 * built result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using System.IO;
using IXMEBEX.Aurora.MasterController.Data.JobProvider;
using System.Xml.Linq;
using System.Data.Linq;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;




namespace IXMEBEX.Aurora.MasterController.Business.JobWorker
{
    /// <summary>
    /// TemplateLogic contains methods that are used for fetching and performing operations on templates.
    /// </summary>
	/// 
	/// MC BLL
	/// IXMEBEX.VantageLibrary_V2.Business.TemplateLibraryLogic replacement
    public class TemplateLogic
    {
        /// <summary>
        /// Single shared instance, created on first read of Instance. The class has no other
        /// fields, so nothing is carried from one call to the next through this object.
        /// </summary>
        private static TemplateLogic instance;

        /// <summary>
        /// Private so that the only way to get an object is the Instance property.
        /// </summary>
        private TemplateLogic()
        {
        }

        /// <summary>
        /// TemplateLogic is a singleton class.
        /// This property will be used to access the methods of the class
        /// </summary>
        public static TemplateLogic Instance
        {
            get
            {
                // The first read creates the object and every later read returns that same object.
                // The check and the assignment are not inside a lock.
                if (instance == null)
                {
                    instance = new TemplateLogic();
                }
                return instance;
            }
        }

        /// <summary>
        /// This method is used fpor saving template item.
        /// </summary>
        /// <param name="templateItemId">item id</param>
        /// <param name="templateId">template id</param>
        /// <param name="itemUnitId">item unit id</param>
        /// <param name="itemId">item id</param>
        /// <param name="expression">expression</param>
        /// <param name="isActive">implies item is active or not</param>
        /// <returns></returns>
        bool SaveTemplateItem(long templateItemId, long templateId, long itemUnitId, long itemId, string expression, bool isActive, string conditionTestValue, string startTimeCode, string endTimeCode, ref long newTemplateItemId, ref string errorMessage)
        {
            bool returnValue = false;

            // The whole save is done by TemplateProcess. Its error text comes back through
            // errorMessage and its success flag becomes the return value. SaveTemplate calls this
            // once per template item.
            returnValue = TemplateProcess.Instance.SaveTemplateItem(templateItemId, templateId, itemUnitId, itemId, expression, isActive, conditionTestValue, startTimeCode, endTimeCode, newTemplateItemId, out errorMessage);

            return returnValue;
        }

        /// <summary>
        /// Replace &(Ampersand) sign with 'and' in template category based on item names.
        /// This will be required as we are checking for the tags while generating report.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string ReplaceSpecialCharacter(string str)
        {
            // The replacements run in this order, so "R&D-Level" becomes "RandD-Level" and then
            // "RandD Level". A null str throws a NullReferenceException here, because nothing
            // checks for null first.
            str = str.Replace("&", "and");
            str = str.Replace('-', ' ');
            return str;
        }

        /// <summary>
        /// This method wraps XML with the 'element' xml element for template param* items
        /// </summary>
        /// <param name="xmlelement"></param>
        /// <param name="xmldoc"></param>
        /// <param name="ic"></param>
        /// <returns></returns>
        private XmlElement SplitExpression(XmlElement element, XmlDocument xmlDoc, ItemContract ic)
        {
            // Whatever element the caller passes is thrown away. A new Element is always created
            // here, so callers must use the returned value and not the argument.
            element = xmlDoc.CreateElement("Element");

            element.SetAttribute("Name", ReplaceSpecialCharacter(ic.Name));
            element.SetAttribute("ItemId", ic.ItemId.ToString());
            // The Check attribute is "True" or "False" and follows ic.IsActive.
            if (ic.IsActive)
            {
                element.SetAttribute("Check", "True");
            }
            else
            {
                element.SetAttribute("Check", "False");
            }

            // Any exception in the parsing below, such as a null ic.Expression, is logged. The
            // Element is then returned with only the attributes and children set before the
            // failure.
            try
            {
                // ItemUnitId picks how the expression is cut up. An id with no case here leaves
                // the Element with only Name, ItemId and Check.
                switch (ic.ItemUnitId)
                {
                    case 1://Less Than

                        string[] separator1 = new string[] { "{0}<" };

                        // The expression is split on the literal marker "{0}<", and empty pieces
                        // are dropped. "{0}< 10" gives [" 10"], which is trimmed to "10". An
                        // expression with no marker becomes the value whole. An expression that is
                        // just "{0}<" gives no pieces, so no Value is added.
                        string[] expSplitted1 = ic.Expression.Split(separator1, StringSplitOptions.RemoveEmptyEntries);
                        if (expSplitted1.Length > 0)
                        {
                            element.SetAttribute("Expression", "LessThan");
                            element.SetAttribute("CheckType", "Absolute");

                            XmlElement elementvalue = xmlDoc.CreateElement("Value");
                            elementvalue.InnerText = expSplitted1[0].ToString().Trim();

                            element.AppendChild(elementvalue);
                        }
                        break;
                    case 2://Greater Than

                        string[] separator2 = new string[] { "{0}>" };

                        // Same as the less-than case, with the marker "{0}>". For example "{0}>-3"
                        // gives the Value "-3".
                        string[] expSplitted2 = ic.Expression.Split(separator2, StringSplitOptions.RemoveEmptyEntries);
                        if (expSplitted2.Length > 0)
                        {
                            element.SetAttribute("Expression", "GreaterThan");
                            element.SetAttribute("CheckType", "Absolute");

                            XmlElement elementvalue = xmlDoc.CreateElement("Value");
                            elementvalue.InnerText = expSplitted2[0].ToString().Trim();

                            element.AppendChild(elementvalue);
                        }
                        break;
                    case 3://In Between

                        string[] separator3 = new string[] { "<{0}<" };

                        // The range form needs the marker between two bounds. "5<{0}<10" splits
                        // into ["5","10"], giving Min 5 and Max 10. With fewer than two pieces the
                        // Element gets no Expression attribute and no Min or Max child.
                        string[] expSplitted3 = ic.Expression.Split(separator3, StringSplitOptions.RemoveEmptyEntries);
                        if (expSplitted3.Length > 1)
                        {
                            element.SetAttribute("Expression", "InBetween");
                            element.SetAttribute("CheckType", "Range");

                            XmlElement elementMin = xmlDoc.CreateElement("Min");
                            elementMin.InnerText = expSplitted3[0].ToString().Trim();

                            element.AppendChild(elementMin);

                            XmlElement elementMax = xmlDoc.CreateElement("Max");
                            elementMax.InnerText = expSplitted3[1].ToString().Trim();

                            element.AppendChild(elementMax);
                        }
                        break;
                    case 11://InBetweenLevel

                        string[] separator11 = new string[] { "<{0}<" };

                        // The level form carries three numbers. "5<{0}<10$20" first splits into
                        // ["5","10$20"]. The second piece is then split on "$" into ["10","20"],
                        // giving Value1 5, Value2 10 and Value3 20.
                        string[] expSplitted11 = ic.Expression.Split(separator11, StringSplitOptions.RemoveEmptyEntries);
                        if (expSplitted11.Length > 1)
                        {
                            element.SetAttribute("Expression", "InBetweenLevel");
                            element.SetAttribute("CheckType", "Range");

                            XmlElement elementMin = xmlDoc.CreateElement("Value1");
                            elementMin.InnerText = expSplitted11[0].ToString().Trim();

                            element.AppendChild(elementMin);

                            string[] separator111 = new string[] { "$" };

                            string[] expSplitted111 = expSplitted11[1].ToString().Trim().Split(separator111, StringSplitOptions.RemoveEmptyEntries);
                            // Value2 and Value3 are added only when the text after the marker
                            // holds a "$" with text on both sides. Otherwise Value1 is the only
                            // child.
                            if (expSplitted111.Length > 1)
                            {
                                XmlElement elementMax = xmlDoc.CreateElement("Value2");
                                elementMax.InnerText = expSplitted111[0].ToString().Trim();
                                element.AppendChild(elementMax);

                                XmlElement elementMax1 = xmlDoc.CreateElement("Value3");
                                elementMax1.InnerText = expSplitted111[1].ToString().Trim();
                                element.AppendChild(elementMax1);
                            }
                        }
                        break;
                    case 4://EqualTo

                        string[] separator4 = new string[] { "{0}==" };

                        string[] expSplitted4 = ic.Expression.Split(separator4, StringSplitOptions.RemoveEmptyEntries);
                        // Only the exact trimmed text "True" after "{0}==" gives a Value of True.
                        // "False" gives a Value of False. Any other text still sets Expression and
                        // CheckType, but no Value child is added.
                        if (expSplitted4.Length > 0 && expSplitted4[0].ToString().Trim() == "True")
                        {
                            element.SetAttribute("Expression", "EqualTo");
                            element.SetAttribute("CheckType", "Boolean");

                            XmlElement elementvalue = xmlDoc.CreateElement("Value");
                            elementvalue.InnerText = "True";

                            element.AppendChild(elementvalue);
                        }
                        else
                        {
                            element.SetAttribute("Expression", "EqualTo");
                            element.SetAttribute("CheckType", "Boolean");
                            if (expSplitted4.Length > 0 && expSplitted4[0].ToString().Trim() == "False")
                            {
                                XmlElement elementvalue = xmlDoc.CreateElement("Value");
                                elementvalue.InnerText = "False";

                                element.AppendChild(elementvalue);
                            }
                        }
                        break;
                    case 5://Exclude In Between

                        string[] separator5 = new string[] { ">{0}>" };

                        // The excluded range uses the marker ">{0}>". "3>{0}>8" splits into
                        // ["3","8"], so Min is 3 and Max is 8, in the order the pieces appear.
                        string[] expSplitted5 = ic.Expression.Split(separator5, StringSplitOptions.RemoveEmptyEntries);
                        if (expSplitted5.Length > 1)
                        {
                            element.SetAttribute("Expression", "ExcludeInBetween");
                            element.SetAttribute("CheckType", "Range");

                            XmlElement elementMin = xmlDoc.CreateElement("Min");
                            elementMin.InnerText = expSplitted5[0].ToString().Trim();

                            element.AppendChild(elementMin);

                            XmlElement elementMax = xmlDoc.CreateElement("Max");
                            elementMax.InnerText = expSplitted5[1].ToString().Trim();

                            element.AppendChild(elementMax);
                        }
                        break;
                    case 6://Equals To Absolute

                        string[] separator6 = new string[] { "{0}==" };

                        // Unlike the boolean EqualTo case, the text after "{0}==" is kept as it
                        // is, after trimming. So "{0}==25" gives the Value "25" with CheckType
                        // Absolute.
                        string[] expSplitted6 = ic.Expression.Split(separator6, StringSplitOptions.RemoveEmptyEntries);
                        if (expSplitted6.Length > 0)
                        {
                            element.SetAttribute("Expression", "EqualTo");
                            element.SetAttribute("CheckType", "Absolute");

                            XmlElement elementvalue = xmlDoc.CreateElement("Value");
                            elementvalue.InnerText = expSplitted6[0].ToString().Trim();

                            element.AppendChild(elementvalue);
                        }
                        break;
                    case 7://NotEqualTo Absolute

                        string[] separator7 = new string[] { "{0}!=" };

                        // The marker "{0}!=" is parsed the same way as the less-than case.
                        // "{0}!=0" gives the Value "0".
                        string[] expSplitted7 = ic.Expression.Split(separator7, StringSplitOptions.RemoveEmptyEntries);
                        if (expSplitted7.Length > 0)
                        {
                            element.SetAttribute("Expression", "NotEqualTo");
                            element.SetAttribute("CheckType", "Absolute");

                            XmlElement elementvalue = xmlDoc.CreateElement("Value");
                            elementvalue.InnerText = expSplitted7[0].ToString().Trim();

                            element.AppendChild(elementvalue);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is written to the event log. The stack trace is not
                // kept.
                EventLogger.WriteToEventLog(ex.Message,
                                            "Master Controller Business",
                                            EventLogEntryType.Error,
                                            Properties.Resource.EventViewerFolder);
            }
            // The new Element is returned even when no case matched or parsing failed part way.
            return element;
        }


        /// <summary>
        /// This method wraps XML with the 'element' xml element for template param* items
        /// </summary>
        /// <param name="xmlelement"></param>
        /// <param name="xmldoc"></param>
        /// <param name="ic"></param>
        /// <returns></returns>
        private XmlElement SplitExpressionNew(XmlElement element, XmlDocument xmlDoc, ItemContract ic)
        {
            // Unlike SplitExpression, this method writes into the element it is given. It is
            // called once for each active row, so tests from several rows build up under one
            // Element. Cases 1, 2, 5, 7 and 11 set Expression and CheckType on the element itself,
            // while cases 3, 4, 6, 8, 9, 10 and 12 add Test children. A null element raises an
            // exception in any case that touches it; the exception is caught and logged, and null
            // is returned.
            try
            {
                // An ItemUnitId with no case below returns the element unchanged.
                switch (ic.ItemUnitId)
                {
                    case 1:
                        {
                            //Less Than
                            string[] separator1 = new string[] { "{0}<" };

                            // The parsing matches the less-than case of SplitExpression, but
                            // attributes are set on the existing element, so a later active row
                            // with the same unit would overwrite them.
                            string[] expSplitted1 = ic.Expression.Split(separator1, StringSplitOptions.RemoveEmptyEntries);
                            if (expSplitted1.Length > 0)
                            {
                                element.SetAttribute("Expression", "LessThan");
                                element.SetAttribute("CheckType", "Absolute");

                                XmlElement elementvalue = xmlDoc.CreateElement("Value");
                                elementvalue.InnerText = expSplitted1[0].ToString().Trim();

                                element.AppendChild(elementvalue);
                            }
                        }
                        break;
                    case 2:
                        {
                            //Greater Than

                            string[] separator2 = new string[] { "{0}>" };

                            string[] expSplitted2 = ic.Expression.Split(separator2, StringSplitOptions.RemoveEmptyEntries);
                            if (expSplitted2.Length > 0)
                            {
                                element.SetAttribute("Expression", "GreaterThan");
                                element.SetAttribute("CheckType", "Absolute");

                                XmlElement elementvalue = xmlDoc.CreateElement("Value");
                                elementvalue.InnerText = expSplitted2[0].ToString().Trim();

                                element.AppendChild(elementvalue);
                            }
                        }
                        break;
                    case 3:
                        {
                            //In Between

                            string[] separator3 = new string[] { "<{0}<" };
                            // Two or more pieces are needed. With fewer, this row adds no Test,
                            // and no Condition elements are built either.
                            string[] expSplitted3 = ic.Expression.Split(separator3, StringSplitOptions.RemoveEmptyEntries);

                            if (expSplitted3.Length > 1)
                            {
                                // A Test element carries the timing and identity of the check.
                                // Start and end time codes come from the item row, and Units from
                                // ic.Unit, which must be non-null for ToString to succeed.
                                XmlElement test = xmlDoc.CreateElement("Test");
                                test.SetAttribute("Name", "InBetween");
                                test.SetAttribute("Function", "Range");
                                test.SetAttribute("StartTime", ic.StartTimeCode);
                                test.SetAttribute("EndTime", ic.EndTimeCode);
                                test.SetAttribute("ItemId", ic.ItemId.ToString());
                                test.SetAttribute("Units", ic.Unit.ToString());
                                                            
                                XmlElement values = xmlDoc.CreateElement("Values");
                                // Count equals the number of pieces. "5<{0}<10" gives Count 2,
                                // with Values "5" and "10". "1<{0}<2<{0}<3" gives Count 3.
                                values.SetAttribute("Count", expSplitted3.Length.ToString());
                                XmlElement value = xmlDoc.CreateElement("Value");

                                // A new Value element is created after each append so that each
                                // piece gets its own node. Reusing the same node would move it
                                // instead of adding another. The last node created is never
                                // appended.
                                for (int x = 0; x < expSplitted3.Length; x++)
                                {
                                    value.InnerText = expSplitted3[x].ToString().Trim();                                    
                                    values.AppendChild(value);

                                    value = null;
                                    value = xmlDoc.CreateElement("Value");
                                }
                                test.AppendChild(values);

                                element.AppendChild(test);

                                // Conditions are written only when ConditionTestValue has text. It
                                // holds '|'-separated entries. An entry holding "MAX" (any case)
                                // is split on "{0}Max", and one holding "MIN" is split on
                                // "{0}Min". For example, value "{0}Max5|{0}Min2" with names "A|B"
                                // gives Condition A/Max/5 and Condition B/Min/2.
                                if (ic.ConditionTestValue != null && ic.ConditionTestValue != "")
                                {
                                    string[] arrCondUnits = ic.ConditionTestValue.Split(new char[] { '|' });                                    

                                    // Splitting a string that has no '|' yields a one-item array,
                                    // here ["{0}Max"]. That array is then used as the string
                                    // separator for Split below.
                                    string[] arrCondMax = "{0}Max".Split(new char[] { '|' });
                                    string[] arrCondMin = "{0}Min".Split(new char[] { '|' });

                                    // ConditionTestName must have at least as many '|'-separated
                                    // entries as ConditionTestValue. Otherwise arrCondTestName[i]
                                    // throws, and the exception is caught and logged by the outer
                                    // handler.
                                    string[] arrCondTestName = ic.ConditionTestName.Split(new char[] { '|' });

                                    for (int i = 0; i < arrCondUnits.Length; i++)
                                    {
                                        string conditionFunction = string.Empty;

                                        if ((arrCondUnits[i].ToUpper().Contains("MAX")))
                                        {
                                            // expSplitted3 is reused to hold the condition pieces.
                                            // The range pieces were already written into the
                                            // Values element above, so they are not needed any
                                            // more.
                                            expSplitted3 = arrCondUnits[i].Split(arrCondMax, StringSplitOptions.RemoveEmptyEntries);
                                            conditionFunction = "Max";
                                        }
                                        else if ((arrCondUnits[i].ToUpper().Contains("MIN")))
                                        {
                                            expSplitted3 = arrCondUnits[i].Split(arrCondMin, StringSplitOptions.RemoveEmptyEntries);
                                            conditionFunction = "Min";
                                        }

                                        XmlElement condTestElement = null;

                                        // One Condition element is added for each non-empty piece.
                                        // The Value attribute is not trimmed, so spaces around the
                                        // number stay.
                                        for (int j = 0; j < expSplitted3.Length; j++)
                                        {      
                                                condTestElement = xmlDoc.CreateElement("Condition");
                                                condTestElement.SetAttribute("Name", arrCondTestName[i]);
                                                condTestElement.SetAttribute("Function", conditionFunction);
                                                condTestElement.SetAttribute("Value", expSplitted3[j]);
                                                condTestElement.SetAttribute("ConditionUnit", ic.ConditionTestUnit);

                                            test.AppendChild(condTestElement);
                                        }
                                    }                                    
                                }
                                // A non-blank TestName replaces the default Name "InBetween". This
                                // is done after the conditions are added, so the Condition
                                // elements are not affected.
                                if (ic.TestName != null && ic.TestName != "")
                                {
                                    test.SetAttribute("Name", ic.TestName);
                                }
                            }
                            break;
                        }
                    case 11:
                        {
                            //InBetweenLevel

                            string[] separator11 = new string[] { "<{0}<" };

                            // Same parsing and output as the level case of SplitExpression. The
                            // attributes and children are added to the element passed in.
                            string[] expSplitted11 = ic.Expression.Split(separator11, StringSplitOptions.RemoveEmptyEntries);
                            if (expSplitted11.Length > 1)
                            {
                                element.SetAttribute("Expression", "InBetweenLevel");
                                element.SetAttribute("CheckType", "Range");

                                XmlElement elementMin = xmlDoc.CreateElement("Value1");
                                elementMin.InnerText = expSplitted11[0].ToString().Trim();

                                element.AppendChild(elementMin);

                                string[] separator111 = new string[] { "$" };

                                string[] expSplitted111 = expSplitted11[1].ToString().Trim().Split(separator111, StringSplitOptions.RemoveEmptyEntries);
                                if (expSplitted111.Length > 1)
                                {
                                    XmlElement elementMax = xmlDoc.CreateElement("Value2");
                                    elementMax.InnerText = expSplitted111[0].ToString().Trim();
                                    element.AppendChild(elementMax);

                                    XmlElement elementMax1 = xmlDoc.CreateElement("Value3");
                                    elementMax1.InnerText = expSplitted111[1].ToString().Trim();
                                    element.AppendChild(elementMax1);
                                }
                            }
                        }
                        break;
                    case 4:
                        {
                            //EqualTo

                            string[] separator4 = new string[] { "{0}==" };
                            // A Test is always added for this unit, even when the marker is
                            // missing. The element itself is also marked EqualTo/Boolean.
                            string[] expSplitted4 = ic.Expression.Split(separator4, StringSplitOptions.RemoveEmptyEntries);

                            XmlElement test = xmlDoc.CreateElement("Test");
                            XmlElement values = xmlDoc.CreateElement("Values");
                            XmlElement value = xmlDoc.CreateElement("Value");

                            test.SetAttribute("Name", "Equals");
                            test.SetAttribute("Function", "Eq");
                            test.SetAttribute("StartTime", ic.StartTimeCode);
                            test.SetAttribute("EndTime", ic.EndTimeCode);
                            test.SetAttribute("ItemId", ic.ItemId.ToString());
                            test.SetAttribute("Units", ic.Unit.ToString());
                            

                            element.SetAttribute("Expression", "EqualTo");
                            element.SetAttribute("CheckType", "Boolean");

                            // The Value is "True" only for the exact trimmed text "True".
                            // Everything else becomes "False", including an empty expression or
                            // text such as "yes".
                            if (expSplitted4.Length > 0 && expSplitted4[0].ToString().Trim() == "True")
                            {
                                value.InnerText = "True";
                            }
                            else
                            {
                                value.InnerText = "False";
                            }

                            // No Count attribute is set on Values in this case. Cases 3, 6, 8, 9
                            // and 12 do set one.
                            values.AppendChild(value);
                            test.AppendChild(values);

                            // Conditions are handled as in the in-between case, with expSplitted4
                            // reused for the pieces. The Test is appended to the element only
                            // after they are added.
                            if (ic.ConditionTestValue != null && ic.ConditionTestValue != "")
                            {
                                string[] arrCondUnits = ic.ConditionTestValue.Split(new char[] { '|' });                                

                                string[] arrCondMax = "{0}Max".Split(new char[] { '|' });
                                string[] arrCondMin = "{0}Min".Split(new char[] { '|' });

                                string[] arrCondTestName = ic.ConditionTestName.Split(new char[] { '|' });

                                for (int i = 0; i < arrCondUnits.Length; i++)
                                {
                                    string conditionFunction = string.Empty;

                                    if ((arrCondUnits[i].ToUpper().Contains("MAX")))
                                    {
                                        expSplitted4 = arrCondUnits[i].Split(arrCondMax, StringSplitOptions.RemoveEmptyEntries);
                                        conditionFunction = "Max";
                                    }
                                    else if ((arrCondUnits[i].ToUpper().Contains("MIN")))
                                    {
                                        expSplitted4 = arrCondUnits[i].Split(arrCondMin, StringSplitOptions.RemoveEmptyEntries);
                                        conditionFunction = "Min";
                                    }

                                    XmlElement condTestElement = null;

                                    for (int j = 0; j < expSplitted4.Length; j++)
                                    {                                        
                                            condTestElement = xmlDoc.CreateElement("Condition");
                                            condTestElement.SetAttribute("Name", arrCondTestName[i]);
                                            condTestElement.SetAttribute("Function", conditionFunction);
                                            condTestElement.SetAttribute("Value", expSplitted4[j]);
                                            condTestElement.SetAttribute("ConditionUnit", ic.ConditionTestUnit);

                                        test.AppendChild(condTestElement);
                                    }
                                }
                                // TestName replaces the default Name "Equals" only inside this
                                // branch. Without a ConditionTestValue, the Name stays "Equals"
                                // even when TestName is set.
                                if (ic.TestName != null && ic.TestName != "")
                                {
                                    test.SetAttribute("Name", ic.TestName);
                                }                               
                            }

                            element.AppendChild(test);
                        }
                        break;
                    case 5:
                        {
                            //Exclude In Between

                            string[] separator5 = new string[] { ">{0}>" };

                            // Same parsing as the excluded-range case of SplitExpression, applied
                            // to the passed element.
                            string[] expSplitted5 = ic.Expression.Split(separator5, StringSplitOptions.RemoveEmptyEntries);
                            if (expSplitted5.Length > 1)
                            {
                                element.SetAttribute("Expression", "ExcludeInBetween");
                                element.SetAttribute("CheckType", "Range");

                                XmlElement elementMin = xmlDoc.CreateElement("Min");
                                elementMin.InnerText = expSplitted5[0].ToString().Trim();
                                element.AppendChild(elementMin);

                                XmlElement elementMax = xmlDoc.CreateElement("Max");
                                elementMax.InnerText = expSplitted5[1].ToString().Trim();
                                element.AppendChild(elementMax);
                            }
                        }
                        break;
                    case 6:
                        {
                            //Equals To Absolute

                            string[] separator6 = new string[] { "{0}==" };
                            // A Test with one Value is always added. A non-blank TestName takes
                            // the place of the default Name "Equals".
                            string[] expSplitted6 = ic.Expression.Split(separator6, StringSplitOptions.RemoveEmptyEntries);

                            XmlElement test = xmlDoc.CreateElement("Test");
                            if (ic.TestName != null && ic.TestName != "")
                            {
                                test.SetAttribute("Name", ic.TestName);
                            }
                            else
                            {
                                test.SetAttribute("Name", "Equals");
                            }
                            test.SetAttribute("Function", "Eq");
                            test.SetAttribute("StartTime", ic.StartTimeCode);
                            test.SetAttribute("EndTime", ic.EndTimeCode);
                            test.SetAttribute("ItemId", ic.ItemId.ToString());
                            test.SetAttribute("Units", ic.Unit.ToString());

                            XmlElement values = xmlDoc.CreateElement("Values");

                            // "{0}==7" gives the Value "7" and Count 1. "{0}==" alone gives no
                            // pieces, so the Value is empty and Count is "0".
                            string myValue = string.Empty;
                            if (expSplitted6.Length > 0)
                            {
                                myValue = expSplitted6[0].ToString().Trim();
                            }

                            XmlElement value = xmlDoc.CreateElement("Value");
                            value.InnerText = myValue;

                            values.AppendChild(value);
                            values.SetAttribute("Count", expSplitted6.Length.ToString());
                            test.AppendChild(values);

                            element.AppendChild(test);
                        }
                        break;
                    case 7:
                        {
                            //NotEqualTo Absolute

                            string[] separator7 = new string[] { "{0}!=" };
                            // Same parsing as the not-equal case of SplitExpression, applied to
                            // the passed element.
                            string[] expSplitted7 = ic.Expression.Split(separator7, StringSplitOptions.RemoveEmptyEntries);
                            if (expSplitted7.Length > 0)
                            {
                                element.SetAttribute("Expression", "NotEqualTo");
                                element.SetAttribute("CheckType", "Absolute");

                                XmlElement elementvalue = xmlDoc.CreateElement("Value");
                                elementvalue.InnerText = expSplitted7[0].ToString().Trim();
                                element.AppendChild(elementvalue);
                            }
                        }
                        break;
                    case 8:
                        {
                            //Minimum

                            string[] separator8 = new string[] { "{0}Min" };

                            // "{0}Min3" splits into ["3"]. The Test Name is always "Minimum",
                            // because TestName is not read here. Count is fixed at "1", and no
                            // conditions are added for this unit.
                            string[] expSplitted8 = ic.Expression.Split(separator8, StringSplitOptions.RemoveEmptyEntries);

                            if (expSplitted8.Length > 0)
                            {
                                XmlElement test = xmlDoc.CreateElement("Test");
                                test.SetAttribute("Name", "Minimum");
                                test.SetAttribute("Function", "Min");
                                test.SetAttribute("StartTime", ic.StartTimeCode);
                                test.SetAttribute("EndTime", ic.EndTimeCode);
                                test.SetAttribute("ItemId", ic.ItemId.ToString());
                                test.SetAttribute("Units", ic.Unit.ToString());
                                
                                XmlElement values = xmlDoc.CreateElement("Values");
                                values.SetAttribute("Count", "1");
                                XmlElement value = xmlDoc.CreateElement("Value");

                                value.InnerText = expSplitted8[0].ToString().Trim();
                                
                                values.AppendChild(value);
                                test.AppendChild(values);

                                element.AppendChild(test);
                            }
                        }
                        break;
                    case 9:
                        {
                            //Maximum

                            string[] separator9 = new string[] { "{0}Max" };

                            // "{0}Max90" gives the Value "90". Unlike case 8, a non-blank TestName
                            // takes the place of the Name "Maximum", and conditions are added
                            // afterwards as in the in-between case.
                            string[] expSplitted9 = ic.Expression.Split(separator9, StringSplitOptions.RemoveEmptyEntries);

                            if (expSplitted9.Length > 0)
                            {
                                XmlElement test = xmlDoc.CreateElement("Test");
                                if (ic.TestName != null && ic.TestName != "")
                                {
                                    test.SetAttribute("Name", ic.TestName);
                                    test.SetAttribute("Function", "Max");
                                }
                                else
                                {
                                    test.SetAttribute("Name", "Maximum");
                                    test.SetAttribute("Function", "Max");
                                }
                                test.SetAttribute("StartTime", ic.StartTimeCode);
                                test.SetAttribute("EndTime", ic.EndTimeCode);
                                test.SetAttribute("ItemId", ic.ItemId.ToString());
                                test.SetAttribute("Units", ic.Unit.ToString());

                                XmlElement values = xmlDoc.CreateElement("Values");
                                values.SetAttribute("Count", "1");
                                XmlElement value = xmlDoc.CreateElement("Value");

                                value.InnerText = expSplitted9[0].ToString().Trim();

                                values.AppendChild(value);
                                test.AppendChild(values);

                                element.AppendChild(test);

                                if (ic.ConditionTestValue != null && ic.ConditionTestValue != "")
                                {
                                    string[] arrCondUnits = ic.ConditionTestValue.Split(new char[] { '|' });                                    

                                    string[] arrCondMax = "{0}Max".Split(new char[] { '|' });
                                    string[] arrCondMin = "{0}Min".Split(new char[] { '|' });

                                    string[] arrCondTestName = ic.ConditionTestName.Split(new char[] { '|' });

                                    for (int i = 0; i < arrCondUnits.Length; i++)
                                    {
                                        string conditionFunction = string.Empty;

                                        if ((arrCondUnits[i].ToUpper().Contains("MAX")))
                                        {
                                            // expSplitted9 is reused here for the condition
                                            // pieces. Its original value was already copied into
                                            // the Values element above.
                                            expSplitted9 = arrCondUnits[i].Split(arrCondMax, StringSplitOptions.RemoveEmptyEntries);
                                            conditionFunction = "Max";
                                        }
                                        else if ((arrCondUnits[i].ToUpper().Contains("MIN")))
                                        {
                                            expSplitted9 = arrCondUnits[i].Split(arrCondMin, StringSplitOptions.RemoveEmptyEntries);
                                            conditionFunction = "Min";
                                        }

                                        XmlElement condTestElement = null;

                                        for (int j = 0; j < expSplitted9.Length; j++)
                                        {
                                                condTestElement = xmlDoc.CreateElement("Condition");
                                                condTestElement.SetAttribute("Name", arrCondTestName[i]);
                                                condTestElement.SetAttribute("Function", conditionFunction);
                                                condTestElement.SetAttribute("Value", expSplitted9[j]);
                                                condTestElement.SetAttribute("ConditionUnit", ic.ConditionTestUnit);

                                            test.AppendChild(condTestElement);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 10:
                        {
                            //Average

                            if (ic.Expression.Contains("{0}=="))
                            {
                                // The average unit checks each of the three markers ("{0}==",
                                // "{0}Max", "{0}Min") on its own. One expression can therefore add
                                // up to three Test elements, each with the SubFunction Eq, Max or
                                // Min. "{0}==5" adds a single Average Test whose Value is "5" with
                                // SubFunction Eq.
                                string[] separator10 = new string[] { "{0}==" };
                                string[] expSplitted10 = ic.Expression.Split(separator10, StringSplitOptions.RemoveEmptyEntries);

                                XmlElement test = xmlDoc.CreateElement("Test");
                                if (expSplitted10.Length > 0)
                                {
                                    CreateTestElement(xmlDoc, expSplitted10, test, "Eq");
                                    test.SetAttribute("StartTime", ic.StartTimeCode);
                                    test.SetAttribute("EndTime", ic.EndTimeCode);
                                    test.SetAttribute("ItemId", ic.ItemId.ToString());
                                    test.SetAttribute("Units", ic.Unit.ToString());

                                    element.AppendChild(test);
                                }
                            }

                            if (ic.Expression.Contains("{0}Max"))
                            {
                                string[] separator10 = new string[] { "{0}Max" };
                                // Each marker check splits the whole expression on that marker
                                // alone. Any other marker text left in the first piece therefore
                                // ends up in the Value.
                                string[] expSplitted10 = ic.Expression.Split(separator10, StringSplitOptions.RemoveEmptyEntries);

                                XmlElement test = xmlDoc.CreateElement("Test");
                                if (expSplitted10.Length > 0)
                                {
                                    CreateTestElement(xmlDoc, expSplitted10, test, "Max");
                                    test.SetAttribute("StartTime", ic.StartTimeCode);
                                    test.SetAttribute("EndTime", ic.EndTimeCode);
                                    test.SetAttribute("ItemId", ic.ItemId.ToString());
                                    test.SetAttribute("Units", ic.Unit.ToString());

                                    element.AppendChild(test);
                                }
                            }

                            if (ic.Expression.Contains("{0}Min"))
                            {
                                string[] separator10 = new string[] { "{0}Min" };
                                string[] expSplitted10 = ic.Expression.Split(separator10, StringSplitOptions.RemoveEmptyEntries);

                                XmlElement test = xmlDoc.CreateElement("Test");
                                if (expSplitted10.Length > 0)
                                {
                                    CreateTestElement(xmlDoc, expSplitted10, test, "Min");
                                    test.SetAttribute("StartTime", ic.StartTimeCode);
                                    test.SetAttribute("EndTime", ic.EndTimeCode);
                                    test.SetAttribute("ItemId", ic.ItemId.ToString());
                                    test.SetAttribute("Units", ic.Unit.ToString());

                                    element.AppendChild(test);
                                }
                            }
                        }
                        break;
                    case 12:
                        {
                            //Equals

                            string[] separator12 = new string[] { "{0}==" };
                            // Like the absolute equals case, but a Test is added only when at
                            // least one piece exists, and TestName is never used. "{0}==ON" gives
                            // the Value "ON" with Count 1.
                            string[] expSplitted12 = ic.Expression.Split(separator12, StringSplitOptions.RemoveEmptyEntries);

                            if (expSplitted12.Length > 0)
                            {
                                XmlElement test = xmlDoc.CreateElement("Test");
                                test.SetAttribute("Name", "Equals");
                                test.SetAttribute("Function", "Eq");
                                test.SetAttribute("StartTime", ic.StartTimeCode);
                                test.SetAttribute("EndTime", ic.EndTimeCode);
                                test.SetAttribute("ItemId", ic.ItemId.ToString());
                                test.SetAttribute("Units", ic.Unit.ToString());

                                XmlElement values = xmlDoc.CreateElement("Values");

                                string myValue = expSplitted12[0].ToString().Trim();

                                XmlElement value = xmlDoc.CreateElement("Value");
                                value.InnerText = myValue;

                                values.AppendChild(value);
                                values.SetAttribute("Count", expSplitted12.Length.ToString());
                                test.AppendChild(values);

                                element.AppendChild(test);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failure in any case is logged. The element is returned with whatever had been
                // added before the error.
                EventLogger.WriteToEventLog(ex.Message,
                                            "Master Controller Business",
                                            EventLogEntryType.Error,
                                            Properties.Resource.EventViewerFolder);
            }
            return element;
        }


        /// <summary>
        /// This method wraps XML with the 'element' xml element for template average* items
        /// </summary>
        /// <param name="xmlelement"></param>
        /// <param name="xmldoc"></param>
        /// <param name="ic"></param>
        /// <param name="subTest"></param>
        /// <returns></returns>
        private void CreateTestElement(XmlDocument xmlDoc, string[] st, XmlElement test, string subTest)
        {            
            // The Name and Function attributes are always set to Average and Avg. Callers set the
            // timing attributes after this returns.
            test.SetAttribute("Name", "Average");
            test.SetAttribute("Function", "Avg");
            
            XmlElement values = xmlDoc.CreateElement("Values");
            // Only st[0] is used, so Count is always "1". Callers check st.Length > 0 first,
            // because an empty array would throw here.
            values.SetAttribute("Count", "1");
            XmlElement value = xmlDoc.CreateElement("Value");

            // SubFunction records which marker produced this test: Eq, Max or Min.
            value.SetAttribute("SubFunction", subTest);
            value.InnerText = st[0].ToString().Trim();

            values.AppendChild(value);
            test.AppendChild(values);

        }

        /// <summary>
        /// This method initially creates xmlelement for template item.
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <param name="ic"> item content</param>
        /// <returns>element</returns>
        private XmlElement createElementNode(XmlDocument xmlDoc, ItemContract ic)
        {
            // createElementNode builds a fresh Element for one item group, with default
            // attributes. GenerateTemplateXml later overwrites Check and NumberOfTests when it
            // closes the group.
            XmlElement element = xmlDoc.CreateElement("Element");

            element.SetAttribute("Name", ReplaceSpecialCharacter(ic.Name));
            element.SetAttribute("ItemId", ic.ItemId.ToString());
            if (ic.IsActive)
            {
                element.SetAttribute("Check", "True");
            }
            else
            {
                element.SetAttribute("Check", "False");
            }

            // NumberOfTests starts at "1". GenerateTemplateXml replaces it with the real count of
            // active rows when the Element is appended.
            element.SetAttribute("NumberOfTests", "1");

            if (ic.IsEnable)
            {
                element.SetAttribute("IsEnable", "True");
            }
            else
            {
                element.SetAttribute("IsEnable", "False");
            }

            // ValueType is always "Number", whatever the item's type.
            element.SetAttribute("ValueType", "Number");

            // HoverText, Separator and Unit must be non-null, or ToString throws. GetTemplateItems
            // fills them through DataRow ToString, which turns a database null into an empty
            // string.
            element.SetAttribute("HelpText", ic.HoverText.ToString());

            element.SetAttribute("Format", ic.Separator.ToString());

            element.SetAttribute("Units", ic.Unit.ToString());

            return element;
        }

        

        /// <summary>
        /// Method to create XML with stream Info which will be concatenated to TemplateXML
        /// </summary>
        /// <param name="job">job containing the streams</param>
        /// <param name="templateXML">template xml</param>
        /// <returns></returns>
        public string AppendStreamInfoToTemplateXML(JobContract job, string templateXML)
        {
            // Parses the given template XML and adds a Streams element listing each job stream. It
            // returns the document as a string. Invalid XML, or any other exception, is logged,
            // and an empty string is returned.
            String txml = String.Empty;
            try
            {


                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(templateXML);

                // The XPath "//Template" finds the first Template element anywhere in the
                // document. If there is none, the Streams element is built but never attached.
                XmlNode oldTemplate = xmlDoc.SelectSingleNode("//Template");
                XmlElement streams = xmlDoc.CreateElement("Streams");
                streams.SetAttribute("Count", job.JobStreams.Count.ToString());
                if (job.JobStreams != null && job.JobStreams.Count > 0 && job.JobStreams[0] != null)
                {
                    // The IsTruncated value of the whole list comes from the first stream only. It
                    // falls back to "No" when there is no first stream.
                    streams.SetAttribute("IsTruncated", job.JobStreams[0].IsTruncated);
                }
                else
                {
                    streams.SetAttribute("IsTruncated", "No");
                }

                for (int i = 0; i < job.JobStreams.Count; i++)
                {
                    XmlElement stream = xmlDoc.CreateElement("Stream");

                    // Check is "True" for selected streams and "False" otherwise, so the document
                    // lists every stream and not only the selected ones.
                    if (job.JobStreams[i].IsSelected)
                    {
                        stream.SetAttribute("Check", "True");
                    }
                    else
                    {
                        stream.SetAttribute("Check", "False");
                    }


                    XmlElement streamCode = xmlDoc.CreateElement("StreamCode");
                    streamCode.InnerText = job.JobStreams[i].StreamCode;
                    stream.AppendChild(streamCode);

                    XmlElement streamName = xmlDoc.CreateElement("StreamName");
                    streamName.InnerText = job.JobStreams[i].StreamName;
                    stream.AppendChild(streamName);

                    XmlElement codec = xmlDoc.CreateElement("Codec");
                    codec.InnerText = job.JobStreams[i].Codec;
                    stream.AppendChild(codec);

                    // StreamPID is written under the element name StreamID.
                    XmlElement PID = xmlDoc.CreateElement("StreamID");
                    PID.InnerText = job.JobStreams[i].StreamPID;
                    stream.AppendChild(PID);

                    XmlElement streamType = xmlDoc.CreateElement("StreamType");
                    streamType.InnerText = job.JobStreams[i].StreamType;
                    stream.AppendChild(streamType);

                    streams.AppendChild(stream);
                }
                if (oldTemplate != null)
                    oldTemplate.AppendChild(streams);
                // OuterXml keeps the XML declaration of the loaded document, if it had one.
                txml = xmlDoc.OuterXml;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.Message,
                                           "Master Controller Business",
                                           EventLogEntryType.Error,
                                           Properties.Resource.EventViewerFolder);
            }
            return txml;

        }


        /// <summary>
        /// Get Template items
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="templateItemId"></param>
        /// <param name="itemTypeId"></param>
        /// <returns>List<ItemContract></returns>
        public List<ItemContract> GetTemplateItems(long templateId, long templateItemId, long itemTypeId)
        {
            // Builds one ItemContract per row, in the row order TemplateProcess returns. If a row
            // fails to convert, the exception is logged, and the items added before it are still
            // returned.
            DataSet dsTemplateItems = null;
            List<ItemContract> items = new List<ItemContract>();
            try
            {
                dsTemplateItems = TemplateProcess.Instance.GetTemplateItems(templateId, templateItemId, itemTypeId);
                if (dsTemplateItems != null && dsTemplateItems.Tables.Count > 0 && dsTemplateItems.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dsTemplateItems.Tables[0].Rows.Count; i++)
                    {
                        DataRow row = dsTemplateItems.Tables[0].Rows[i];
                        DataRow nextRow = null;
                        if (i + 1 < dsTemplateItems.Tables[0].Rows.Count)
                            nextRow = dsTemplateItems.Tables[0].Rows[i + 1];

                        ItemContract ic = new ItemContract();

                        // A database null in a DataRow is DBNull.Value and not null, and its
                        // ToString is "". The blank check is what skips null ids, leaving the
                        // contract's default.
                        if (row["lTemplateItemId"] != null && row["lTemplateItemId"].ToString() != "")
                            ic.TemplateItemId = Convert.ToInt64(row["lTemplateItemId"].ToString());

                        ic.Name = row["tItem"].ToString();

                        ic.Expression = row["tExpression"].ToString();

                        if (row["lItemId"] != null && row["lItemId"].ToString() != "")
                            ic.ItemId = Convert.ToInt64(row["lItemId"].ToString());

                        ic.ItemText = row["tText"].ToString();

                        // When the row has no lItemUnitId, the first comma-separated entry of
                        // tItemUnits is used. "3,4,7" gives 3. An empty tItemUnits splits into
                        // [""], so Convert.ToInt64 throws a FormatException, and the remaining
                        // rows are not read.
                        if (row["lItemUnitId"] != null && row["lItemUnitId"].ToString() != "")
                            ic.ItemUnitId = Convert.ToInt64(row["lItemUnitId"].ToString());
                        else
                        {
                            string[] arrItemUnitsSplitted = row["tItemUnits"].ToString().Split(new char[] { ',' });
                            if (arrItemUnitsSplitted.Length > 0)
                            {
                                ic.ItemUnitId = Convert.ToInt64(arrItemUnitsSplitted[0]);
                            }
                        }

                        ic.Unit = row["tItemUnit"].ToString();
                        ic.CheckType = row["tCheckType"].ToString();

                        if (row["lItemTypeId"] != null && row["lItemTypeId"].ToString() != "")
                            ic.ItemTypeId = Convert.ToInt64(row["lItemTypeId"].ToString());

                        if (row["Help"] != null && row["Help"].ToString() != "")
                            ic.Help = row["Help"].ToString();

                        ic.ItemType = row["tItemType"].ToString();

                        // Only the text "true", in any case, gives true. A database null becomes
                        // "" and so false.
                        if (row["isTemplateItemActive"].ToString().ToLower() == "true")
                            ic.IsActive = true;
                        else
                            ic.IsActive = false;


                        // These null checks never fail for a DataRow column. A database null
                        // becomes an empty string through ToString.
                        if (row["TestName"] != null)
                            ic.TestName = row["TestName"].ToString();

                        if (row["ConditionTestName"] != null)
                            ic.ConditionTestName = row["ConditionTestName"].ToString();

                        if (row["ConditionTestDefaultValue"] != null)
                            ic.ConditionTestDefaultValue = row["ConditionTestDefaultValue"].ToString();

                        if (row["HideFunction"].ToString().ToLower() == "true")
                            ic.HideFunction = true;
                        else
                            ic.HideFunction = false;

                        ic.ItemUnits = row["tItemUnits"].ToString();
                        ic.ItemUnitName = row["tItemUnit"].ToString();
                        ic.DefaultValue = row["tDefaultValue"].ToString();
                        ic.HoverText = row["tHoverText"].ToString();

                        // Convert.ToInt32 on a DBNull value throws an InvalidCastException.
                        // NumberOfTests, NumberOfControls and ItemKey must therefore be non-null
                        // in every row.
                        ic.NumberOfTests = Convert.ToInt32(row["NumberOfTests"]);
                        ic.NumberOfControls = Convert.ToInt32(row["NumberOfControls"]);

                        ic.Separator = row["Separator"].ToString();

                        ic.AverageFunctions = row["tAvgFunctions"].ToString();

                        ic.ConditionTestFunction = row["ConditionTestFunction"].ToString();

                        ic.ConditionTestUnit = row["ConditionTestUnit"].ToString();

                        ic.ConditionTestValue = row["ConditionTestValue"].ToString();
                        // ItemKey becomes OrderBy. GenerateTemplateXml uses it while grouping rows
                        // into Elements.
                        ic.OrderBy = Convert.ToInt32(row["ItemKey"]);

                        if (row["IsEnable"].ToString().ToLower() == "true")
                            ic.IsEnable = true;
                        else
                            ic.IsEnable = false;
                        // Any text other than "false" counts as a time code. A database null gives
                        // "", which is not "false", so IsTimeCode becomes true.
                        if (row["IsTimeCode"] == null || row["IsTimeCode"].ToString().ToLower() == "false")
                            ic.IsTimeCode = false;
                        else
                            ic.IsTimeCode = true;
                        if (row["tStartTimeCode"] != null)
                            ic.StartTimeCode = row["tStartTimeCode"].ToString();

                        if (row["tEndTimeCode"] != null)
                            ic.EndTimeCode = row["tEndTimeCode"].ToString();

                        items.Add(ic);
                    }



                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.Message,
                                            "Master Controller Business",
                                            EventLogEntryType.Error,
                                            Properties.Resource.EventViewerFolder);
            }
            return items;

        }

        /// <summary>
        /// Walks rows from index while the next row has the same ItemKey. It returns the first
        /// non-empty pair of start and end time codes, checking the current row and then the next
        /// one. For ItemKeys 4,4,5 starting at 0, where only row 1 has codes, row 1's codes are
        /// returned through nextRow. The ref values stay untouched when nothing is found or the
        /// group has one row.
        /// </summary>
        private void GetTimeCodesForGroupedItems(DataSet dsTemplateItems, int index, ref string startTimeCode, ref string endTimeCode)
        {
            // loop until we cross-over to a different group
            // find the first time code entry and return it
            // if we cant find one... return nothing

            for (; index < dsTemplateItems.Tables[0].Rows.Count; index++)
            {
                DataRow row = dsTemplateItems.Tables[0].Rows[index];
                DataRow nextRow = null;
                if (index + 1 < dsTemplateItems.Tables[0].Rows.Count)
                    nextRow = dsTemplateItems.Tables[0].Rows[index + 1];

                // is this the last item in the group?
                if (nextRow == null || Convert.ToInt32(nextRow["ItemKey"]) != Convert.ToInt32(row["ItemKey"]))
                {
                    // end of loop
                    // we found nothing, return nothing
                    break;
                }

                //does this item contain a time code?
                if (row["tStartTimeCode"].ToString() != "" || row["tEndTimeCode"].ToString() != "")
                {
                    // the first row in group contains timecode
                    startTimeCode = row["tStartTimeCode"].ToString();
                    // Either code being non-empty is enough, and both are copied, so one of them
                    // may be empty.
                    endTimeCode = row["tEndTimeCode"].ToString();
                    return;
                }

                // the second row in group contains timecode
                // return the value from the next row
                if (nextRow["tStartTimeCode"].ToString() != "" || nextRow["tEndTimeCode"].ToString() != "")
                {
                    startTimeCode = nextRow["tStartTimeCode"].ToString();
                    endTimeCode = nextRow["tEndTimeCode"].ToString();
                    return;
                }
            }

        }

        /// <summary>
        /// This method is used for fetching all templates or fetching single template based on id.
        /// </summary>
        /// <param name="templateId">template id</param>
        /// <returns>Dictionary<string, TemplateContract></returns>
        public Dictionary<string, TemplateContract> GetTemplates(long templateId)
        {
            // Results are keyed by the lTemplateId text. A repeated id makes Add throw an
            // ArgumentException, which is caught and logged. The entries added before it are
            // returned.
            DataSet dsTemplates = null;
            TemplateContract tc;
            Dictionary<string, TemplateContract> templates = new Dictionary<string, TemplateContract>();
            try
            {
                dsTemplates = TemplateProcess.Instance.GetTemplates(templateId);

                if (dsTemplates != null && dsTemplates.Tables.Count > 0 && dsTemplates.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in dsTemplates.Tables[0].Rows)
                    {
                        tc = new TemplateContract();
                        // FillTemplateContract makes one more TemplateProcess call for each row,
                        // to read that template's XML.
                        FillTemplateContract(tc, row);
                        templates.Add(row["lTemplateId"].ToString(), tc);
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.Message,
                        "Master Controller Business",
                        EventLogEntryType.Error,
                        Properties.Resource.EventViewerFolder);
            }

            return templates;
        }

        public long GetFileReadProfileID(string FileReadProfileName)
        {
            return 0;
        }


        public string GetFileReadProfileContentByID(int profileId)
        {

            string profileContent = string.Empty;

            DataSet dsFileReadProfile = null;


            try
            {


                if (dsFileReadProfile != null && dsFileReadProfile.Tables.Count > 0 && dsFileReadProfile.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in dsFileReadProfile.Tables[0].Rows)
                    {
                        profileContent = row["xml"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.Message,
                        "Master Controller Business",
                        EventLogEntryType.Error,
                        Properties.Resource.EventViewerFolder);
            }


            return profileContent;
        }

        /// <summary>
        ///  This method is used to set properties of template contract
        /// </summary>
        /// <param name="objTemplateContract">TemplateContract</param>
        /// <param name="dr">Data Row</param>
        public static void FillTemplateContract(TemplateContract objTemplateContract, DataRow dr)
        {
            // The Id, Name, time codes and flags are copied from the row, and the pass and fail
            // move locations are then read from the template's stored XML. Nothing here catches
            // exceptions, so a bad row or bad XML throws to the caller.
            objTemplateContract.Id = Convert.ToInt64(dr["lTemplateId"].ToString());
            objTemplateContract.Name = dr["tTemplateName"].ToString();

            objTemplateContract.StartTimeCode = dr["tStartTimeCode"].ToString();
            objTemplateContract.EndTimeCode = dr["tEndTimeCode"].ToString();

            // Only the text "true", in any case, sets IsActive. A database null leaves it false.
            if (dr["bIsActive"].ToString().ToLower() == "true")
            {
                objTemplateContract.IsActive = true;
            }
            else
            {
                objTemplateContract.IsActive = false;
            }

            // Convert.ToBoolean throws on a database null, so isSmart must be non-null.
            objTemplateContract.IsSmart = Convert.ToBoolean(dr["isSmart"]);

            DataSet dsTemplates = TemplateProcess.Instance.GetTemplates(Convert.ToInt64(dr["lTemplateId"].ToString()));

            if (dsTemplates != null && dsTemplates.Tables.Count > 0 && dsTemplates.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in dsTemplates.Tables[0].Rows)
                {
                    // Only the first row's Xml column is read, because of the break below. Empty
                    // or malformed XML makes XDocument.Parse throw.
                    XDocument doc = XDocument.Parse(row["Xml"].ToString());

                    var passPath = from ele in doc.Descendants("TemplateTestsPassedMoveLocation") select ele;
                    // Each location is the text of the first matching element anywhere in the
                    // document, or an empty string when there is none.
                    objTemplateContract.PassMoveContainerLocation = GetPathSuccessFailMoveFromTempalteXML(passPath);

                    var passFail = from ele in doc.Descendants("TemplateTestsFailedMoveLocation") select ele;
                    objTemplateContract.FailMoveContainerLocation = GetPathSuccessFailMoveFromTempalteXML(passFail);

                    break;
                }
            }

        }

        /// <summary>
        ///  This method is used to set properties of template contract
        /// </summary>
        /// <param name="objTemplateContract">TemplateContract</param>
        /// <param name="dr">Data Row</param>
        public static void FillProfileTemplateContract(TemplateContract objTemplateContract, DataRow dr)
        {
            // A row from a profile query carries a non-null ProfileTemplateId. That row is filled
            // from the profile template, and all other rows use the same path as
            // FillTemplateContract.
            if (dr.Table.Columns.Contains("ProfileTemplateId") && !dr.IsNull("ProfileTemplateId"))
            {
                // Convert.ToInt32 throws an OverflowException for an id above int.MaxValue, and a
                // FormatException for text that is not a number.
                var id = Convert.ToInt32(dr["ProfileTemplateId"].ToString());
                objTemplateContract.Id = id;
                objTemplateContract.Name = dr["pTemplateName"].ToString();

                // The lookup uses the TemplateLogic class in the ProfileWorker namespace, which is
                // a different class from this one. Locations are read only when it returns a
                // template with a ProfileDefault.
                var profileTempl = IXMEBEX.Aurora.MasterController.Business.ProfileWorker.TemplateLogic.Instance.GetTemplateById(id);
                if (profileTempl != null && profileTempl.ProfileDefault != null)
                {
                    
                    // In this branch only Id, Name and the two move locations are set.
                    // StartTimeCode, EndTimeCode, IsActive and IsSmart keep whatever values the
                    // contract already had.
                    XDocument doc = XDocument.Parse(profileTempl.ProfileDefault.Xml);

                    var passPath = from ele in doc.Descendants("TemplateTestsPassedMoveLocation") select ele;
                    objTemplateContract.PassMoveContainerLocation = GetPathSuccessFailMoveFromTempalteXML(passPath);

                    var passFail = from ele in doc.Descendants("TemplateTestsFailedMoveLocation") select ele;
                    objTemplateContract.FailMoveContainerLocation = GetPathSuccessFailMoveFromTempalteXML(passFail);

                    
                }
            }
            else
            {
                // This branch copies the same fields as FillTemplateContract, in the same order.
                objTemplateContract.Id = Convert.ToInt64(dr["lTemplateId"].ToString());
                objTemplateContract.Name = dr["tTemplateName"].ToString();

                objTemplateContract.StartTimeCode = dr["tStartTimeCode"].ToString();
                objTemplateContract.EndTimeCode = dr["tEndTimeCode"].ToString();

                if (dr["bIsActive"].ToString().ToLower() == "true")
                {
                    objTemplateContract.IsActive = true;
                }
                else
                {
                    objTemplateContract.IsActive = false;
                }

                objTemplateContract.IsSmart = Convert.ToBoolean(dr["isSmart"]);

                DataSet dsTemplates = TemplateProcess.Instance.GetTemplates(Convert.ToInt64(dr["lTemplateId"].ToString()));

                if (dsTemplates != null && dsTemplates.Tables.Count > 0 && dsTemplates.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in dsTemplates.Tables[0].Rows)
                    {
                        XDocument doc = XDocument.Parse(row["Xml"].ToString());

                        var passPath = from ele in doc.Descendants("TemplateTestsPassedMoveLocation") select ele;
                        objTemplateContract.PassMoveContainerLocation = GetPathSuccessFailMoveFromTempalteXML(passPath);

                        var passFail = from ele in doc.Descendants("TemplateTestsFailedMoveLocation") select ele;
                        objTemplateContract.FailMoveContainerLocation = GetPathSuccessFailMoveFromTempalteXML(passFail);

                        break;
                    }
                }
            }

        }

        private static string GetPathSuccessFailMoveFromTempalteXML(IEnumerable<XElement> location)
        {
            // The location argument is a lazy query, and every ToList call runs it again, here up
            // to three times. XElement.Value is never null; an element with no text gives an empty
            // string, which is returned as it is.
            string pathSucssFail = string.Empty;
            if (location != null && location.ToList().Count > 0 && location.ToList()[0].Value != null)
            {
                string passFailFolder = location.ToList()[0].Value;
                pathSucssFail = passFailFolder;
            }

            return pathSucssFail;
        }
        /// <summary>
        /// This method is used for fetching all item types or fetching single item type based on id.
        /// </summary>
        /// <param name="itemTypeId">item type id</param>
        /// <returns>List<ItemTypeContract>  </returns>
        public List<ItemTypeContract> GetItemTypes(long itemTypeId)
        {
            // Maps each row to an ItemTypeContract. GenerateTemplateXml calls this with 0 and then
            // writes one Category per contract returned.
            DataSet dsItemTypes = null;
            ItemTypeContract itc;
            List<ItemTypeContract> itemTypes = new List<ItemTypeContract>();
            try
            {
                dsItemTypes = TemplateProcess.Instance.GetItemTypes(itemTypeId);
                if (dsItemTypes != null && dsItemTypes.Tables.Count > 0 && dsItemTypes.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in dsItemTypes.Tables[0].Rows)
                    {
                        itc = new ItemTypeContract();

                        itc.ItemTypeId = Convert.ToInt64(row["lItemTypeId"].ToString());
                        itc.TypeName = row["tItemType"].ToString();

                        // The two flags accept only the text "true" in any case, so a database
                        // null gives false.
                        if (row["bIsActive"].ToString().ToLower() == "true")
                        {
                            itc.IsActive = true;
                        }
                        else
                        {
                            itc.IsActive = false;
                        }

                        if (row["bIsDefaultSelected"].ToString().ToLower() == "true")
                        {
                            itc.IsDefaultSelected = true;
                        }
                        else
                        {
                            itc.IsDefaultSelected = false;
                        }


                        itemTypes.Add(itc);
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.Message,
                        "Master Controller Business",
                        EventLogEntryType.Error,
                        Properties.Resource.EventViewerFolder);
            }
            return itemTypes;
        }

        /// <summary>
        /// This method is used for fetching all item units
        /// </summary>
        /// <returns>List<ItemUnitContract> </returns>
        public List<ItemUnitContract> GetItemUnits()
        {
            // Each row becomes an ItemUnitContract with its id, name and text. On an exception,
            // the units added before the failing row are returned.
            DataSet dsItemUnits = null;
            ItemUnitContract iuc;
            List<ItemUnitContract> itemUnits = new List<ItemUnitContract>();
            try
            {
                dsItemUnits = TemplateProcess.Instance.GetItemUnits();

                if (dsItemUnits != null && dsItemUnits.Tables.Count > 0 && dsItemUnits.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in dsItemUnits.Tables[0].Rows)
                    {
                        iuc = new ItemUnitContract();

                        // A database null in lItemUnitId gives "", so Convert.ToInt64 throws and
                        // the rest of the rows are skipped.
                        iuc.ItemUnitId = Convert.ToInt64(row["lItemUnitId"].ToString());
                        iuc.ItemUnitName = row["tItemUnit"].ToString();
                        iuc.Text = row["tText"].ToString();

                        itemUnits.Add(iuc);
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.Message,
                        "Master Controller Business",
                        EventLogEntryType.Error,
                        Properties.Resource.EventViewerFolder);
            }
            return itemUnits;
        }

        /// <summary>
        /// This method saves newly created template.
        /// If we update any template items it will first update the corresponding templates
        /// </summary>
        /// <param name="pTemplate">template content</param>
        /// <param name="newTemplateIdRetured">new template id which is being saved</param>
        /// <param name="errorMessage">error msg.</param>
        /// <returns> implies success or failure</returns>
        public bool SaveTemplate(TemplateContract pTemplate, ref string newTemplateIdRetured, ref string errorMessage)
        {
            // Saves the template header first and saves its items only if that succeeds. An
            // exception is logged, and the current returnValue is returned.
            bool returnValue = false;

            try
            {
                long templateId = pTemplate.Id;
                string templateName = pTemplate.Name;
                string startTimeCode = pTemplate.StartTimeCode;
                string endTimeCode = pTemplate.EndTimeCode;
                int userId = pTemplate.UserId;
                bool isActive = pTemplate.IsActive;
                long newTemplateId = 0;
                long newTemplateItemId = 0;

                // For a new template (Id 0), newTemplateId receives the id the database assigns.
                // The items below are attached to it.
                returnValue = TemplateProcess.Instance.SaveTemplate(templateId, templateName, startTimeCode, endTimeCode, isActive, userId, out newTemplateId, out errorMessage);

                if (returnValue)
                {
                    if (pTemplate.TemplateItems != null)
                    {
                        // TemplateItems is looked up by the string keys "0", "1" and so on, up to
                        // Count-1. With Count 2 the keys used are "0" and "1", so any other keys
                        // throw a KeyNotFoundException, which is caught and logged.
                        for (int i = 0; i < pTemplate.TemplateItems.Count; i++)
                        {
                            // An existing template keeps each item's TemplateItemId and its own
                            // id. A new template saves each item with TemplateItemId 0 under
                            // newTemplateId. A negative Id saves no items.
                            if (templateId > 0)
                            {
                                // returnValue is overwritten on every item. The final result
                                // reflects only the header save and the last item saved, not the
                                // items before it.
                                returnValue = SaveTemplateItem(pTemplate.TemplateItems[i.ToString()].TemplateItemId,
                                                    templateId,
                                                    pTemplate.TemplateItems[i.ToString()].ItemUnitId,
                                                    pTemplate.TemplateItems[i.ToString()].ItemId,
                                                    pTemplate.TemplateItems[i.ToString()].Expression,
                                                    pTemplate.TemplateItems[i.ToString()].IsActive,
                                                    pTemplate.TemplateItems[i.ToString()].ConditionTestValue,
                                                    pTemplate.TemplateItems[i.ToString()].StartTimeCode,
                                                    pTemplate.TemplateItems[i.ToString()].EndTimeCode,
                                                    ref newTemplateItemId,
                                                    ref errorMessage);
                            }
                            else if (templateId == 0)
                            {
                                returnValue = SaveTemplateItem(0, 
                                                    newTemplateId, 
                                                    pTemplate.TemplateItems[i.ToString()].ItemUnitId,
                                                    pTemplate.TemplateItems[i.ToString()].ItemId, 
                                                    pTemplate.TemplateItems[i.ToString()].Expression, 
                                                    pTemplate.TemplateItems[i.ToString()].IsActive, 
                                                    pTemplate.TemplateItems[i.ToString()].ConditionTestValue,
                                                    pTemplate.TemplateItems[i.ToString()].StartTimeCode,
                                                    pTemplate.TemplateItems[i.ToString()].EndTimeCode,
                                                    ref newTemplateItemId, 
                                                    ref errorMessage);
                            }

                        }
                    }
                }

                // The id is returned even when an item save failed. For an existing template it is
                // whatever TemplateProcess put in newTemplateId.
                newTemplateIdRetured = Convert.ToString(newTemplateId);
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.Message,
                        "Master Controller Business",
                        EventLogEntryType.Error,
                        Properties.Resource.EventViewerFolder);
            }
            return returnValue;
        }


        /// <summary>
        /// Deletes the temaplte identified by templateId
        /// </summary>
        /// <param name="templateId">template id.</param>
        /// <param name="status">status.</param>
        /// <param name="errorMessage">error msg</param>
        /// <returns></returns>
        public bool DeleteTemplate(long templateId, bool status, ref string errorMessage)
        {
            // A direct pass-through. Exceptions from TemplateProcess are not caught here.
            return TemplateProcess.Instance.DeleteTemplate(templateId, status, ref errorMessage);
        }

        /// <summary>
        /// This method generates XML containing template details (including streams, items, expressions etc.)
        /// </summary>
        /// <param name="job">job object containing the job info (templateid, streams, priority, refno etc.)</param>
        /// <returns>Returns an xml containing temaplte content.</returns>
        public string GenerateTemplateXml(JobContract job)
        {
            // Builds the full template document in memory: a Template root with universal and
            // template time codes, the job's streams, and a Params element holding one Category
            // per item type. On any exception the message is logged and an empty string is
            // returned.
            String txml = String.Empty;
            try
            {

                long templateId = job.TemplateId;
                List<ItemContract> parentItmeDetailList = new List<ItemContract>();

                Dictionary<string, TemplateContract> templates = new Dictionary<string, TemplateContract>();
                string startTimeCode = string.Empty;
                string endTimeCode = string.Empty;

                // The template must be found under its own id. Otherwise the lookups by
                // templateId.ToString() below throw a KeyNotFoundException, and the method returns
                // an empty string.
                templates = GetTemplates(templateId);

                // JobLogic supplies the universal start and end time codes through the two ref
                // strings. They are written to UniversalTimeCode below.
                JobLogic.Instance.GetUniversalTimeCodes(ref startTimeCode, ref endTimeCode);


                XmlDocument xmlDoc = new XmlDocument();
                XmlDeclaration xDec = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                xmlDoc.AppendChild(xDec);

                XmlElement templateElement = xmlDoc.CreateElement("Template");
                // The template name goes through ReplaceSpecialCharacter, so a name such as "News
                // & Sport" is written as "News and Sport".
                templateElement.SetAttribute("Name", ReplaceSpecialCharacter(templates[templateId.ToString()].Name));
                templateElement.SetAttribute("JobId", job.JobId.ToString());
                templateElement.SetAttribute("Priority", job.SortOrder.ToString());
                // DateStarted and TryCount are written as empty attributes at this stage.
                templateElement.SetAttribute("DateStarted", "");
                templateElement.SetAttribute("TryCount", "");
                xmlDoc.AppendChild(templateElement);

                //Store the universal time code info
                XmlElement uivElement = xmlDoc.CreateElement("UniversalTimeCode");
                XmlElement ttivElement = xmlDoc.CreateElement("TemplateTimeCode");

                //Universal Time Code values
                uivElement.SetAttribute("StartTime", startTimeCode);
                uivElement.SetAttribute("EndTime", endTimeCode);

                templateElement.AppendChild(uivElement);

                //Template Time Code values
                ttivElement.SetAttribute("StartTime", templates[templateId.ToString()].StartTimeCode);
                ttivElement.SetAttribute("EndTime", templates[templateId.ToString()].EndTimeCode);

                templateElement.AppendChild(ttivElement);

                //Stream Codes
                XmlElement steamsElement = xmlDoc.CreateElement("Streams");
                // The stream list is built the same way as in AppendStreamInfoToTemplateXML. Here
                // it is added to the new Template element directly.
                steamsElement.SetAttribute("Count", job.JobStreams.Count.ToString());

                if (job.JobStreams != null && job.JobStreams.Count > 0 && job.JobStreams[0] != null)
                {
                    steamsElement.SetAttribute("IsTruncated", job.JobStreams[0].IsTruncated);
                }
                else
                {
                    steamsElement.SetAttribute("IsTruncated", "No");
                }


                for (int i = 0; i < job.JobStreams.Count; i++)
                {
                    XmlElement stream = xmlDoc.CreateElement("Stream");

                    if (job.JobStreams[i].IsSelected)
                    {
                        stream.SetAttribute("Check", "True");
                    }
                    else
                    {
                        stream.SetAttribute("Check", "False");
                    }


                    XmlElement streamCode = xmlDoc.CreateElement("StreamCode");
                    streamCode.InnerText = job.JobStreams[i].StreamCode;
                    stream.AppendChild(streamCode);

                    XmlElement streamName = xmlDoc.CreateElement("StreamName");
                    streamName.InnerText = job.JobStreams[i].StreamName;
                    stream.AppendChild(streamName);

                    XmlElement codec = xmlDoc.CreateElement("Codec");
                    codec.InnerText = job.JobStreams[i].Codec;
                    stream.AppendChild(codec);

                    XmlElement PID = xmlDoc.CreateElement("StreamID");
                    PID.InnerText = job.JobStreams[i].StreamPID;
                    stream.AppendChild(PID);

                    XmlElement streamType = xmlDoc.CreateElement("StreamType");
                    streamType.InnerText = job.JobStreams[i].StreamType;
                    stream.AppendChild(streamType);

                    steamsElement.AppendChild(stream);
                }

                templateElement.AppendChild(steamsElement);

                List<ItemTypeContract> itemTypes = new List<ItemTypeContract>();
                itemTypes = GetItemTypes(0);

                XmlElement paramsElement = xmlDoc.CreateElement("Params");



                // Each item type makes one database call for its template items and one Category
                // element.
                foreach (ItemTypeContract itc in itemTypes)
                {
                    // The second argument of 0 is passed as the templateItemId to TemplateProcess,
                    // and itc.ItemTypeId selects the category's rows.
                    parentItmeDetailList = GetTemplateItems(templateId, 0, itc.ItemTypeId);
                    XmlElement type = xmlDoc.CreateElement("Category");

                    type.SetAttribute("Id", itc.ItemTypeId.ToString());
                    type.SetAttribute("Type", ReplaceSpecialCharacter(itc.TypeName));
                    // Every Category is written with Check "True", whether or not any of its items
                    // are active.
                    type.SetAttribute("Check", "True");

                    // These track the Element that is open for the current run of rows. itemId is
                    // the last ItemId seen, and -1 ensures the first row starts a group.
                    // numberOfTests counts the active rows, and isItemActive records whether any
                    // of them was active.
                    XmlElement element = null;
                    long itemId = -1;
                    int numberOfTests = 0;
                    int orderBy = -1;
                    bool isItemActive = false;

                    for (int i = 0; i < parentItmeDetailList.Count; i++)
                    {
                        ItemContract ic = parentItmeDetailList[i];
                        ItemContract nextIc = null;
                        if (i + 1 < parentItmeDetailList.Count)
                            nextIc = parentItmeDetailList[i + 1];

                        if (itemId != ic.ItemId)
                        {
                            // The open Element is closed when the new row has a non-blank name. A
                            // row with a new ItemId but a blank name leaves the open Element in
                            // place, and its active tests are added to it. Example: rows (ItemId 5, key 1,
                            // "Loudness", active), (5, 1, active), (6, 1, blank, inactive), (7, 2,
                            // "Peak", active). Rows one and two give two tests. Row three opens no
                            // Element. Row four closes Loudness with NumberOfTests 2 and Check
                            // True, then opens Peak.
                            if (element != null && ic.Name.Trim() != "")
                            {
                                // Check becomes "True" if at least one row in the closed group was
                                // active, replacing the value createElementNode derived from the
                                // first row alone.
                                if (isItemActive)//Atleast one item is active
                                {
                                    element.SetAttribute("Check", "True");
                                }
                                else
                                {
                                    element.SetAttribute("Check", "False");
                                }

                                // NumberOfTests is the number of active rows in the group. Two
                                // active rows and one inactive row give "2".
                                element.SetAttribute("NumberOfTests", numberOfTests + "");
                                numberOfTests = 0;
                                orderBy = ic.OrderBy;
                                type.AppendChild(element);
                                element = null;
                                isItemActive = false;
                            }

                            itemId = ic.ItemId;
                            // Because orderBy was just set to ic.OrderBy, the test below comes
                            // down to whether the name is non-blank. A blank-named row never opens
                            // an Element.
                            orderBy = ic.OrderBy;

                            if (!(ic.OrderBy == orderBy && ic.Name.Trim() == ""))
                            {
                                element = createElementNode(xmlDoc, ic);
                            }

                        }
                        // Only active rows add tests. An inactive row can still start or close a
                        // group, but it adds nothing to the open Element.
                        if (ic.IsActive)
                        {
                            isItemActive = true;
                            numberOfTests++;
                            // The return value is stored again, because SplitExpressionNew returns
                            // the element it was given, or null after a failure.
                            element = SplitExpressionNew(element, xmlDoc, ic);
                        }
                    }
                    // The group still open when the rows run out is closed here with the same
                    // Check and NumberOfTests rules.
                    if (element != null)//Add the last element of item
                    {
                        if (isItemActive)//Atleast one item is active
                        {
                            element.SetAttribute("Check", "True");
                        }
                        else
                        {
                            element.SetAttribute("Check", "False");
                        }

                        element.SetAttribute("NumberOfTests", numberOfTests + "");
                        type.AppendChild(element);
                    }
                    // A Category is appended even when it has no Element children.
                    paramsElement.AppendChild(type);

                }
                templateElement.AppendChild(paramsElement);

                // OuterXml includes the version 1.0 declaration added at the start of the
                // document.
                txml = xmlDoc.OuterXml;

            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.Message,
                                           "Master Controller Business",
                                           EventLogEntryType.Error,
                                           Properties.Resource.EventViewerFolder);
            }

            return txml;
        }

        /// <summary>
        /// This method generates XML containing template details (including streams, items, expressions etc.)
        /// </summary>
        /// <param name="job">job object containing the job info (templateid, streams, priority, refno etc.)</param>
        /// <returns>Returns an xml containing temaplte content.</returns>
        public string GenerateNewTemplateXml(JobContract job)
        {
            // Returns the stored template XML with the job's streams appended, through
            // GetNewTemplateXML.
            return GetNewTemplateXML(job);
        }

        private string UpdateTemplateWithGlobals(string templXml, JobContract job)
        {
            XDocument doc = null;
            XElement tempDefault = null;
            
            try
            {
                //Check that the Template has the 'Default' element.
                doc = XDocument.Parse(templXml);
                // The document must parse, and its root must be Template. If parsing fails, or the
                // root is not Template, the input string is returned unchanged.
                tempDefault = doc.Element("Template").Element("Default");
            }
            catch 
            {
                return templXml;
            }

            // Now Check if the TemplateAC3CRCMode element exists - if not, create it and add it to the Import Default.
            // Set the value based on the globals value.

            XElement acCRC = tempDefault.Element("TemplateAC3CRCMode");
            // A TemplateAC3CRCMode element is added under Default when absent. Its value is always
            // replaced with the global setting's text, so any value the template held before is
            // overwritten.
            if (acCRC == null)
            {
                acCRC = new XElement("TemplateAC3CRCMode");
                tempDefault.Add(acCRC);
            }
            acCRC.Value = CommonLogic.Instance.GetGlobalAc3CrcCheckDisabled().ToString();

            // So now we check if the Template wants to use the globals, first by checking the file attrib useGlobalAsm.
            // If set, then set to the value of the global.

            XElement asm = tempDefault.Element("AudioServiceMap");
            // The audio service map is replaced by the global one only when useGlobalAsm is "true"
            // in any case. Without that attribute, the template's own map is kept.
            if (asm != null)
            {
                XAttribute useGlobal = asm.Attribute("useGlobalAsm");
                if (useGlobal != null)
                {
                    if (useGlobal.Value.ToUpper() == "TRUE")
                    {
                        asm.Value = CommonLogic.Instance.GetGlobalAudioServiceMap();
                        var forceSP = asm.Attribute("stereopairintoasm");

                        // A stereopairintoasm attribute is created when missing, and its value is
                        // then set from the global force-stereo-pair setting.
                        if (forceSP == null)
                        {
                            forceSP = new XAttribute("stereopairintoasm", "False");
                            asm.Add(forceSP);
                        }
                        forceSP.Value = CommonLogic.Instance.GetGlobalAudioServiceMapForceStereoPair().ToString();                       
                    }
                }
            }

            //Check to see if file read profile was selected and substitute default template stuff if found
            if (job.FileReadProfileID > 0) //custom profile
            {
                string tempString = @"";
                var prfXEle = XDocument.Parse(tempString);

                if (prfXEle.Descendants("Default").FirstOrDefault() != null)
                {
                    XDocument newTDoc = doc;

                    newTDoc.Descendants("TemplatePreRoll").Remove();
                    newTDoc.Descendants("TemplatePostRoll").Remove();
                    newTDoc.Descendants("TemplateSpotCheck").Remove();

                    newTDoc.Descendants("Default").FirstOrDefault().AddFirst(new XElement("TemplateSpotCheck",
                            new XAttribute("HRS", prfXEle.Descendants("TemplateSpotCheck").FirstOrDefault().Attribute("HRS").Value),
                            new XAttribute("MIN", prfXEle.Descendants("TemplateSpotCheck").FirstOrDefault().Attribute("MIN").Value),
                            new XAttribute("MODE", prfXEle.Descendants("TemplateSpotCheck").FirstOrDefault().Attribute("MODE").Value),
                            new XAttribute("MSC", prfXEle.Descendants("TemplateSpotCheck").FirstOrDefault().Attribute("MSC").Value),
                            new XAttribute("SEC", prfXEle.Descendants("TemplateSpotCheck").FirstOrDefault().Attribute("SEC").Value),
                            prfXEle.Descendants("TemplateSpotCheck").FirstOrDefault().Value));

                    newTDoc.Descendants("Default").FirstOrDefault().AddFirst(new XElement("TemplatePostRoll", prfXEle.Descendants("TemplatePostRoll").FirstOrDefault().Value));

                    newTDoc.Descendants("Default").FirstOrDefault().AddFirst(new XElement("TemplatePreRoll", prfXEle.Descendants("TemplatePreRoll").FirstOrDefault().Value));

                    foreach (var tSOM in prfXEle.Descendants("SOM"))
                    {                        
                        newTDoc.Descendants("Default").FirstOrDefault().Add(new XElement("SOM",
                            new XAttribute("HRS", tSOM.Attribute("HRS").Value),
                            new XAttribute("MIN", tSOM.Attribute("MIN").Value),
                            new XAttribute("SEC", tSOM.Attribute("SEC").Value),
                            new XAttribute("MSC", tSOM.Attribute("MSC").Value)));
                    }

                    foreach (var tEOM in prfXEle.Descendants("EOM"))
                    {                        
                        newTDoc.Descendants("Default").FirstOrDefault().Add(new XElement("EOM",
                            new XAttribute("HRS", tEOM.Attribute("HRS").Value),
                            new XAttribute("MIN", tEOM.Attribute("MIN").Value),
                            new XAttribute("SEC", tEOM.Attribute("SEC").Value),
                            new XAttribute("MSC", tEOM.Attribute("MSC").Value)));
                    }

                    doc = newTDoc;
                }
            }
            // XDocument.ToString leaves out the XML declaration.
            return doc.ToString();
        }

        /// <summary>
        ///  This method generates template xml from db on peek.
        /// </summary>
        /// <param name="job">Job content</param>
        /// <returns> Template xml</returns>
        public string GetNewTemplateXML(JobContract job)
        {
            String txml = String.Empty;
            // This call is outside the try block, so a failure in TemplateProcess reaches the
            // caller instead of being logged.
            DataSet dsNewTemplate = TemplateProcess.Instance.GetNewTemplateXML(job.TemplateId);
            try
            {
                if (dsNewTemplate != null && dsNewTemplate.Tables.Count > 0 && dsNewTemplate.Tables[0].Rows.Count > 0)
                {
                    // Only the first row is used. Its Xml column is the stored template, to which
                    // the job's streams are appended.
                    DataRow row = dsNewTemplate.Tables[0].Rows[0];
                    txml = row["Xml"].ToString();

                    txml = AppendStreamInfoToTemplateXML(job, txml);
                }

                // A move job is marked by TemplateId -1 together with the name "*Move*". It
                // reloads the stored XML, appends the streams and adds a TemplateMoveLocations
                // element. This assumes at least one row comes back; with none, Rows[0] throws,
                // and the exception is logged.
                if (job.TemplateId == -1 && job.TemplateName == "*Move*")
                {
                    dsNewTemplate = TemplateProcess.Instance.GetNewTemplateXML(job.TemplateId);
                    DataRow row = dsNewTemplate.Tables[0].Rows[0];
                    txml = row["Xml"].ToString();
                    txml = AppendStreamInfoToTemplateXML(job, txml);

                    XDocument xmlMoveDoc = new XDocument();
                    xmlMoveDoc = XDocument.Parse(txml);

                    if (xmlMoveDoc.Descendants("Template") != null && xmlMoveDoc.Descendants("Template").FirstOrDefault() != null)
                    {
                        xmlMoveDoc.Descendants("Template").FirstOrDefault().Add(
                            new XElement("TemplateMoveLocations",
                            new XAttribute("ContainerSourcePath", Path.Combine(job.ContainerPath, job.ContainerName)),
                            new XAttribute("ContainerDestinationPath", job.ContainerMoveDestination),
                            new XAttribute("MoveReason", job.ContainerMoveReason)));

                        // Serializing through XDocument.ToString drops any declaration the stored
                        // XML had.
                        txml = xmlMoveDoc.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.Message,
                    "Master Controller Business",
                    EventLogEntryType.Error,
                    Properties.Resource.EventViewerFolder);
            }

            return txml;
        }

        private string GetFileReadXML(int profileId)
        {
            string fileReadXML = Instance.GetFileReadXML(profileId);

            return fileReadXML;
        }

        /// <summary>
        ///  This method generates template xml from db on peek.
        /// </summary>
        /// <param name="job">Job content</param>
        /// <returns> Template xml</returns>
        public string GetTemplateXML(int teplateId)
        {
            // Returns the stored XML of the first row as it is, without stream information. An
            // empty string is returned when there are no rows. The TemplateProcess call is outside
            // the try block.
            String txml = String.Empty;
            DataSet dsNewTemplate = TemplateProcess.Instance.GetNewTemplateXML(teplateId);
            try
            {
                if (dsNewTemplate != null && dsNewTemplate.Tables.Count > 0 && dsNewTemplate.Tables[0].Rows.Count > 0)
                {
                    DataRow row = dsNewTemplate.Tables[0].Rows[0];
                    txml = row["Xml"].ToString();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.Message,
                    "Master Controller Business",
                    EventLogEntryType.Error,
                    Properties.Resource.EventViewerFolder);
            }

            return txml;
        }

        public void SaveNewTemplate(long templateId, string templateName, ref string newTemplateIdRetured, string newTemplateXML, bool isActive, ref string errorMessage)
        {
            // TemplateProcess does the save. The new id is handed back as a string, and exceptions
            // are not caught here.
            long newTemplateId = 0;
            TemplateProcess.Instance.SaveNewTemplate(templateId, templateName, newTemplateXML, isActive, out newTemplateId, out errorMessage);
            newTemplateIdRetured = Convert.ToString(newTemplateId);
        }

    }
}
