/*
 * Marks the field behind a server-side ValidationError as invalid on the template edit page. It
 * finds the matching RegularExpressionValidator, sets IsValid to false and calls Update() on the
 * enclosing UpdatePanel so the marker reaches the browser in a partial postback. A testID of zero
 * means a template-level field, found by building a validator ID from the error's element and
 * attribute names. Any other testID means a test's setup or override field inside nested
 * repeaters. There it uses fixed repeater positions chosen by test ID and attribute, and falls
 * back to building a name. When a name-built lookup finds no validator, the error goes to
 * LogUnknownError.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.Web.Security;

using IXMEBEX.Aurora.Web.Data.CommonProxy;
using IXMEBEX.Aurora.Web.Business;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;

public partial class NewTemplate : System.Web.UI.Page
{
	/// <summary>
	/// Reads elementName, attributeName and type from error, and searches for controls only below
	/// repeaterItem. Returns nothing; its only effects are on validator state, validator text or
	/// messages, panel refreshes, or a call to LogUnknownError.
	/// </summary>
	private void LightIndividualTest(int testID, string itemExtraName, RepeaterItem repeaterItem, ValidationError error)
	{
		// A testID of zero selects the template-level fields in the templateDefUpdPanel of this
		// row; every other value is handled as a test inside rptItemTest.
		if (testID == 0)
		{
			//this top level error, we need to identify it to light it up
			UpdatePanel panel = repeaterItem.FindControl("templateDefUpdPanel") as UpdatePanel;
			// If the row has no templateDefUpdPanel, nothing is marked and nothing is logged.
			if (panel != null)
			{
				// The validator ID is "rev" plus a short suffix for the element plus the
				// lower-cased attribute name. For example, elementName "TemplateSpotCheck" with
				// attributeName "Mode" gives "revspotmode". An element not listed adds no suffix,
				// so the ID becomes "rev" plus the attribute alone.
				string controlName = "rev";
				switch (error.elementName)
				{
					case "TemplatePreRoll":
						controlName += "preroll";
						break;
					case "TemplatePostRoll":
						controlName += "postroll";
						break;
					case "TemplateSpotCheck":
						controlName += "spot";
						break;
					case "TemplateInfoUntilOccurences":
						controlName += "info";
						break;
					case "TemplateWarningUntilOccurences":
						controlName += "warn";
						break;
					case "TemplateErrorUntilOccurences":
						controlName += "error";
						break;
					case "TemplateAbortUntilOccurences":
						controlName += "abort";
						break;
					case "TemplateStopTestAfterOccurences":
						controlName += "stop";
						break;
					case "TemplateBlackLevel":
						controlName += "black";
						break;
					case "TemplateWhiteLevel":
						controlName += "white";
						break;
				}
				// The lower-casing means only the attribute's letters matter, not their case. A
				// null or empty attribute leaves the ID as "rev" plus the suffix.
				if (!string.IsNullOrEmpty(error.attributeName))
				{
					controlName += error.attributeName.ToLower();
				}
				// The lookup is limited to the panel, so a validator with this ID placed outside
				// templateDefUpdPanel is not found and the error is logged instead.
				RegularExpressionValidator control = panel.FindControl(controlName) as RegularExpressionValidator;
				if (control != null)
				{
					// Setting IsValid to false makes the validator render its text. For
					// OnlyOneCanBeSet the note is appended to the existing Text, so each such call
					// adds it again.
					control.IsValid = false;
					control.Text += error.type == ErrorType.OnlyOneCanBeSet ? " Only 1 Parameter can be set" : "";
					panel.Update();
					return;
				}
				// Reached when the built ID matches no RegularExpressionValidator in the panel.
				LogUnknownError(error);
			}
		}
		else
		{
			//this is a test setup error light up that test
			Repeater rptItemTest = repeaterItem.FindControl("rptItemTest") as Repeater;
			// Without an rptItemTest repeater in the row, a test error is dropped silently.
			if (rptItemTest != null)
			{
				// The blocks below are tried in order, and each ends with return, so the first
				// block whose test ID and element name match is the only one that runs. Most
				// blocks require elementName to equal "setup", ignoring case.
				if ((error.elementName.ToLower() == "setup") && (testID == 2001 || testID == 2002 || testID == 2005 || testID == 3035 || testID == 3021 || testID == 5002 || testID == 5004 || testID == 5005 || testID == 3003 || testID == 3009 || testID == 3012 || testID == 3015 || testID == 3016 || testID == 6002 || testID == 6004 || testID == 3017 || testID == 3019 || testID == 3020 || testID == 3028 || testID == 4002 || testID == 5006 || testID == 6003 || testID == 5001 || testID == 3022 || testID == 2010 || testID == 4004 || testID == 6007))
				{
					// These are the errors pointing to html controls relating to PPM
					try
					{
						// These three locals are reused by every case. Each lookup chain goes from
						// rptItemTest item, to rptTestArgs item, to UpdatePanel, to validator.
						Repeater rptTestArgs = null;
						UpdatePanel updPanel = null;
						RegularExpressionValidator reValidator = null;
						// Attribute names are matched case-sensitively. Each case pairs two
						// positions: Items[n] on rptItemTest picks the test item, and Items[m] on
						// that item's rptTestArgs picks the argument row whose text box or list is
						// marked.
						switch (error.attributeName)
						{
							// PPM_type is the only attribute here that targets a drop-down list:
							// item 0, argument 0, pnlDropDownListUpd.
							case "PPM_type":
								rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
								updPanel = rptTestArgs.Items[0].FindControl("pnlDropDownListUpd") as UpdatePanel;
								reValidator = updPanel.FindControl("revdropDownListValidator") as RegularExpressionValidator;
								reValidator.IsValid = false;
								updPanel.Update();
								break;
							// These attributes all map to the first text-box argument of item 0.
							case "minSum_bps":
							case "maxFileSize":
							case "audioPID":
							case "min":
							case "minChroma1":
							case "Maximum":
							case "frameWidth":
							case "safeTitleWidth":
							case "minVideo_bps":
							case "minGOPSize":
							case "minQP":
							case "qpDiff":
							case "maxEdgePct":
							case "maxSilentSeconds":
							case "toneIntervalSeconds":
							case "maxBlockLevel2Pct":
							case "maxIFrames":
							case "cpLuma":
							case "minLuma":
							case "progressiveGOPStructure":
							case "maxBlackFrames":
							case "maxConstantColorFrames":
							case "maxFreezeFrames":
							case "minAudio_bps":
							case "maxInstantdB":
							case "minInstantdB":
							case "maxAvgLKFS":
							case "rangeLKFSdB":
							case "timeMax":
							case "numChannelsMax":
							case "dialnormMax":
							case "dynrngMax":
							case "cadence":
							case "numberOfPIDsMax":
							case "lra_min":
							case "truePeakLevel":
							case "dynRange":
							case "imnaighborval":
								rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
								updPanel = rptTestArgs.Items[0].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
								reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
								reValidator.IsValid = false;
								updPanel.Update();
								break;
							// These attributes map to the first text-box argument of item 1.
							case "maxSum_bps":
							case "minFileSize":
							case "videoPID":
							case "max":
							case "maxChroma1":
							case "Minimum":
							case "maxVideo_bps":
							case "maxGOPSize":
							case "maxQP":
							case "maxPFrames":
							case "maxLuma":
							case "interlacedGOPStructure":
							case "maxAudio_bps":
							case "timeMin":
							case "numChannelsMin":
							case "dialnormMin":
							case "dynrngMin":
							case "numberOfPIDsMin":
							case "lra":
							case "dynRange_max":
							case "PPM_value":
							case "samplesheldconcur":
							case "maxBlockLevel1ConsecutiveFrames":
							case "maxBlockLevel2ConsecutiveFrames":
								rptTestArgs = rptItemTest.Items[1].FindControl("rptTestArgs") as Repeater;
								updPanel = rptTestArgs.Items[0].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
								reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
								reValidator.IsValid = false;
								updPanel.Update();
								break;
							// These attributes map to the first text-box argument of item 2.
							case "avgSumEq_bps":
							case "avgSumMin_bps":
							case "avgSumMax_bps":
							case "patPID":
							case "eq":
							case "avgChroma1Min":
							case "avgChroma1Max":
							case "avgChroma1Eq":
							case "EqualTo":
							case "avgVideoEq_bps":
							case "avgVideoMin_bps":
							case "avgVideoMax_bps":
							case "avgGOPSizeEq":
							case "avgGOPSizeMin":
							case "avgGOPSizeMax":
							case "avgQPEq":
							case "avgQPMin":
							case "avgQPMax":
							case "maxBFrames":
							case "avgLumaEq":
							case "avgLumaMin":
							case "avgLumaMax":
							case "avgAudioEq_bps":
							case "avgAudioMin_bps":
							case "avgAudioMax_bps":
							case "timeEq":
							case "numChannelsEq":
							case "dialnormEq":
							case "dynrngEq":
							case "numberOfPIDsEq":
								rptTestArgs = rptItemTest.Items[2].FindControl("rptTestArgs") as Repeater;
								updPanel = rptTestArgs.Items[0].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
								reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
								reValidator.IsValid = false;
								updPanel.Update();
								break;
							// These map to the first argument of item 3, so the test must have at
							// least four items.
							case "pmtPID":
							case "indvBitRateInterval":
								rptTestArgs = rptItemTest.Items[3].FindControl("rptTestArgs") as Repeater;
								updPanel = rptTestArgs.Items[0].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
								reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
								reValidator.IsValid = false;
								updPanel.Update();
								break;
							// These map to the second argument (index 1) of item 0.
							case "minChroma2":
							case "frameHeight":
							case "safeTitleHeight":
							case "cpChroma1":
							case "FilePercentage":
								rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
								updPanel = rptTestArgs.Items[1].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
								reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
								reValidator.IsValid = false;
								updPanel.Update();
								break;
							// cpChroma2 is the third argument (index 2) of item 0.
							case "cpChroma2":
								rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
								updPanel = rptTestArgs.Items[2].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
								reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
								reValidator.IsValid = false;
								updPanel.Update();
								break;
							// maxChroma2 is the second argument of item 1.
							case "maxChroma2":
								rptTestArgs = rptItemTest.Items[1].FindControl("rptTestArgs") as Repeater;
								updPanel = rptTestArgs.Items[1].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
								reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
								reValidator.IsValid = false;
								updPanel.Update();
								break;
							// These map to the second argument of item 2.
							case "avgChroma2Min":
							case "avgChroma2Max":
							case "avgChroma2Eq":
							case "useOnlyChannels":
								rptTestArgs = rptItemTest.Items[2].FindControl("rptTestArgs") as Repeater;
								updPanel = rptTestArgs.Items[1].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
								reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
								reValidator.IsValid = false;
								updPanel.Update();
								break;
							// useOnlyStreams is the second argument of item 3.
							case "useOnlyStreams":
								rptTestArgs = rptItemTest.Items[3].FindControl("rptTestArgs") as Repeater;
								updPanel = rptTestArgs.Items[1].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
								reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
								reValidator.IsValid = false;
								updPanel.Update();
								break;
							// The fallback marks the first text box of every item, so each item
							// must hold an rptTestArgs with a defaultTxtBoxUpdPanel in its first
							// row.
							default:// we could not match a attribute to a control so we light up all panels for the test.
								foreach (RepeaterItem item in rptItemTest.Items)
								{
									rptTestArgs = item.FindControl("rptTestArgs") as Repeater;
									updPanel = rptTestArgs.Items[0].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
									reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
									reValidator.IsValid = false;
									updPanel.Update();
								}
								break;
						}
					}
					catch { }
					// Any exception from the lookups above, such as an index out of range or a
					// null panel when a test has fewer items or a different control, is discarded.
					// The method returns whether or not a validator was marked, and nothing is
					// logged.
					return;
				}

				// This group targets rptConditions rows, whose controls are txtBoxCondUpdPanel and
				// revtxtBoxCond. Unlike the first group these lookups are not inside a try block,
				// so an absent item or control raises an exception to the caller.
				if ((error.elementName.ToLower() == "setup") && (testID == 4008 || testID == 3030 || testID == 3031 || testID == 4017 || testID == 3033 || testID == 3034 || testID == 4007))
				{

					Repeater rptConditions = null;
					UpdatePanel updPanelCond = null;
					RegularExpressionValidator reValidatorCond = null;
					switch (error.attributeName)
					{
						// These attributes mark the first condition of item 0.
						case "vertBarWidth":
						case "crushedBlackPct":
						case "superWhitePct":
						case "maxBlackLinePct":
						case "minChroma":
						case "quantizationBlocking":
						case "lowLuma":
							rptConditions = rptItemTest.Items[0].FindControl("rptConditions") as Repeater;
							updPanelCond = rptConditions.Items[0].FindControl("txtBoxCondUpdPanel") as UpdatePanel;
							reValidatorCond = updPanelCond.FindControl("revtxtBoxCond") as RegularExpressionValidator;
							reValidatorCond.IsValid = false;
							updPanelCond.Update();
							break;
						// These attributes mark the first condition of item 1.
						case "horzBarWidth":
						case "highLuma":
						case "maxConsecutiveFrames4007":
							rptConditions = rptItemTest.Items[1].FindControl("rptConditions") as Repeater;
							updPanelCond = rptConditions.Items[0].FindControl("txtBoxCondUpdPanel") as UpdatePanel;
							reValidatorCond = updPanelCond.FindControl("revtxtBoxCond") as RegularExpressionValidator;
							reValidatorCond.IsValid = false;
							updPanelCond.Update();
							break;
						// lowChroma marks the first condition of item 2.
						case "lowChroma":
							rptConditions = rptItemTest.Items[2].FindControl("rptConditions") as Repeater;
							updPanelCond = rptConditions.Items[0].FindControl("txtBoxCondUpdPanel") as UpdatePanel;
							reValidatorCond = updPanelCond.FindControl("revtxtBoxCond") as RegularExpressionValidator;
							reValidatorCond.IsValid = false;
							updPanelCond.Update();
							break;
						// highChroma marks the first condition of item 3.
						case "highChroma":
							rptConditions = rptItemTest.Items[3].FindControl("rptConditions") as Repeater;
							updPanelCond = rptConditions.Items[0].FindControl("txtBoxCondUpdPanel") as UpdatePanel;
							reValidatorCond = updPanelCond.FindControl("revtxtBoxCond") as RegularExpressionValidator;
							reValidatorCond.IsValid = false;
							updPanelCond.Update();
							break;
						// reqOutBErr is the one attribute in this group that targets a test
						// argument text box rather than a condition, on item 4. That means the
						// test needs at least five items.
						case "reqOutBErr":
							Repeater rptTestArgs = rptItemTest.Items[4].FindControl("rptTestArgs") as Repeater;
							UpdatePanel updPanel = rptTestArgs.Items[0].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
							RegularExpressionValidator reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
							reValidator.IsValid = false;
							updPanel.Update();
							break;
						// The fallback marks the first condition of every item, so each item must
						// contain rptConditions.
						default:// we could not match a attribute to a control so we light up all panels for the test.
							foreach (RepeaterItem item in rptItemTest.Items)
							{
								rptConditions = item.FindControl("rptConditions") as Repeater;
								updPanelCond = rptConditions.Items[0].FindControl("txtBoxCondUpdPanel") as UpdatePanel;
								reValidatorCond = updPanelCond.FindControl("revtxtBoxCond") as RegularExpressionValidator;
								reValidatorCond.IsValid = false;
								updPanelCond.Update();
							}
							break;
					}
					return;
				}

				// For these tests the attribute name is not consulted: the first text box of every
				// item is marked.
				if ((error.elementName.ToLower() == "setup") && (testID == 3001 || testID == 3005 || testID == 3006 || testID == 3007 || testID == 3010))
				{
					Repeater rptTestArgs = null;
					UpdatePanel updPanel = null;
					RegularExpressionValidator reValidator = null;
					foreach (RepeaterItem item in rptItemTest.Items)
					{
						rptTestArgs = item.FindControl("rptTestArgs") as Repeater;
						updPanel = rptTestArgs.Items[0].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
						reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
						reValidator.IsValid = false;
						updPanel.Update();
					}
					return;
				}
				// The first multi-check box of item 0 is marked. Its ErrorMessage is replaced with
				// the text GetErrorText returns for the error type.
				if ((error.elementName.ToLower() == "setup") && (testID == 3018 || testID == 4014 || testID == 3026 || testID == 3027 || testID == 7680))
				{
					Repeater rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
					UpdatePanel updPanel = rptTestArgs.Items[0].FindControl("pnlMultiCheckBox") as UpdatePanel;
					RegularExpressionValidator reValidator = updPanel.FindControl("revpnlMultiCheckBoxValidator") as RegularExpressionValidator;
					reValidator.IsValid = false;
					reValidator.ErrorMessage = GetErrorText(error.type);
					updPanel.Update();
					return;
				}

				// These tests use radio button lists; the listed attributes all point to item 0,
				// argument 0.
				if ((error.elementName.ToLower() == "setup") && (testID == 7702 || testID == 3011 || testID == 3014 || testID == 3029 || testID == 3037))
				{
					Repeater rptTestArgs = null;
					UpdatePanel updPanel = null;
					RegularExpressionValidator reValidator = null;
					// Any other attribute marks the first radio button list of every item.
					switch (error.attributeName)
					{
						case "KDG":
						case "interlacedMode":
						case "videoIsCBR":
						case "pixelAspectRatio":
						case "FieldOrder":
							rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
							updPanel = rptTestArgs.Items[0].FindControl("PnlRadioButtonListUpd") as UpdatePanel;
							reValidator = updPanel.FindControl("revdefaultRdbtn") as RegularExpressionValidator;
							reValidator.IsValid = false;
							updPanel.Update();
							break;
						default:// we could not match a attribute to a control so we light up all panels for the test.
							foreach (RepeaterItem item in rptItemTest.Items)
							{
								rptTestArgs = item.FindControl("rptTestArgs") as Repeater;
								updPanel = rptTestArgs.Items[0].FindControl("PnlRadioButtonListUpd") as UpdatePanel;
								reValidator = updPanel.FindControl("revdefaultRdbtn") as RegularExpressionValidator;
								reValidator.IsValid = false;
								updPanel.Update();
							}
							break;
					}
					return;
				}
				// These tests use drop-down lists. afd and videoProfile map to argument 0 of item
				// 0, and videoLevel to argument 1 of the same item.
				if ((error.elementName.ToLower() == "setup") && (testID == 3024 || testID == 3008))
				{
					Repeater rptTestArgs = null;
					UpdatePanel updPanel = null;
					RegularExpressionValidator reValidator = null;
					switch (error.attributeName)
					{
						case "afd":
						case "videoProfile":
							rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
							updPanel = rptTestArgs.Items[0].FindControl("pnlDropDownListUpd") as UpdatePanel;
							reValidator = updPanel.FindControl("revdropDownListValidator") as RegularExpressionValidator;
							reValidator.IsValid = false;
							updPanel.Update();
							break;
						case "videoLevel":
							rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
							updPanel = rptTestArgs.Items[1].FindControl("pnlDropDownListUpd") as UpdatePanel;
							reValidator = updPanel.FindControl("revdropDownListValidator") as RegularExpressionValidator;
							reValidator.IsValid = false;
							updPanel.Update();
							break;
						default:// we could not match a attribute to a control so we light up all panels for the test.
							foreach (RepeaterItem item in rptItemTest.Items)
							{
								rptTestArgs = item.FindControl("rptTestArgs") as Repeater;
								updPanel = rptTestArgs.Items[0].FindControl("pnlDropDownListUpd") as UpdatePanel;
								reValidator = updPanel.FindControl("revdropDownListValidator") as RegularExpressionValidator;
								reValidator.IsValid = false;
								updPanel.Update();
							}
							break;
					}
					return;
				}
				// For this test both of the first two text boxes of item 0 are marked together,
				// whatever the attribute.
				if ((error.elementName.ToLower() == "setup") && (testID == 3004))
				{
					Repeater rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
					UpdatePanel updPanel = rptTestArgs.Items[0].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
					RegularExpressionValidator reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
					reValidator.IsValid = false;
					updPanel.Update();

					updPanel = rptTestArgs.Items[1].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
					reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
					reValidator.IsValid = false;
					updPanel.Update();
					return;
				}
				// The first multi-select list box of item 0 is marked, and its message comes from
				// GetErrorText.
				if ((error.elementName.ToLower() == "setup") && (testID == 5003))
				{
					Repeater rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
					UpdatePanel updPanel = rptTestArgs.Items[0].FindControl("pnlMultiSelectListBox") as UpdatePanel;
					RegularExpressionValidator reValidator = updPanel.FindControl("revdefaultMultiSelectListBoxValidator") as RegularExpressionValidator;
					reValidator.IsValid = false;
					reValidator.ErrorMessage = GetErrorText(error.type);
					updPanel.Update();
					return;
				}
				// The first multi-select list box of each of items 0 to 3 is marked with the
				// GetErrorText message, so the test needs four items.
				if ((error.elementName.ToLower() == "setup") && (testID == 2006))
				{
					Repeater rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
					UpdatePanel updPanel = rptTestArgs.Items[0].FindControl("pnlMultiSelectListBox") as UpdatePanel;
					RegularExpressionValidator reValidator = updPanel.FindControl("revdefaultMultiSelectListBoxValidator") as RegularExpressionValidator;
					reValidator.IsValid = false;
					reValidator.ErrorMessage = GetErrorText(error.type);
					updPanel.Update();
					// For CantBeEmpty, only the first of the four validators gets this fixed
					// message in place of the GetErrorText text; the other three keep the
					// GetErrorText message.
					if (error.type == ErrorType.CantBeEmpty)
						reValidator.ErrorMessage = "At least one of test parameters is required.";

					rptTestArgs = rptItemTest.Items[1].FindControl("rptTestArgs") as Repeater;
					updPanel = rptTestArgs.Items[0].FindControl("pnlMultiSelectListBox") as UpdatePanel;
					reValidator = updPanel.FindControl("revdefaultMultiSelectListBoxValidator") as RegularExpressionValidator;
					reValidator.IsValid = false;
					reValidator.ErrorMessage = GetErrorText(error.type);
					updPanel.Update();


					rptTestArgs = rptItemTest.Items[2].FindControl("rptTestArgs") as Repeater;
					updPanel = rptTestArgs.Items[0].FindControl("pnlMultiSelectListBox") as UpdatePanel;
					reValidator = updPanel.FindControl("revdefaultMultiSelectListBoxValidator") as RegularExpressionValidator;
					reValidator.IsValid = false;
					reValidator.ErrorMessage = GetErrorText(error.type);
					updPanel.Update();


					rptTestArgs = rptItemTest.Items[3].FindControl("rptTestArgs") as Repeater;
					updPanel = rptTestArgs.Items[0].FindControl("pnlMultiSelectListBox") as UpdatePanel;
					reValidator = updPanel.FindControl("revdefaultMultiSelectListBoxValidator") as RegularExpressionValidator;
					reValidator.IsValid = false;
					reValidator.ErrorMessage = GetErrorText(error.type);
					updPanel.Update();
					return;
				}
				// Marks the first multi-check box of item 0 and sets its message from
				// GetErrorText.
				if ((error.elementName.ToLower() == "setup") && (testID == 4002))
				{
					Repeater rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
					UpdatePanel updPanel = rptTestArgs.Items[0].FindControl("pnlMultiCheckBox") as UpdatePanel;
					RegularExpressionValidator reValidator = updPanel.FindControl("revpnlMultiCheckBoxValidator") as RegularExpressionValidator;
					reValidator.IsValid = false;
					reValidator.ErrorMessage = GetErrorText(error.type);
					updPanel.Update();
					return;
				}
				// Same as the previous pattern but on item 3, so four items are needed.
				if ((error.elementName.ToLower() == "setup") && (testID == 4012))
				{
					Repeater rptTestArgs = rptItemTest.Items[3].FindControl("rptTestArgs") as Repeater;
					UpdatePanel updPanel = rptTestArgs.Items[0].FindControl("pnlMultiCheckBox") as UpdatePanel;
					RegularExpressionValidator reValidator = updPanel.FindControl("revpnlMultiCheckBoxValidator") as RegularExpressionValidator;
					reValidator.IsValid = false;
					reValidator.ErrorMessage = GetErrorText(error.type);
					updPanel.Update();
					return;
				}
				// This block and the 5009 one match on test ID alone, whatever the element name.
				// An attribute other than the single one handled marks nothing and logs nothing,
				// yet still returns.
				if ((testID == 2009))
				{

					Repeater rptTestArgs = null;
					UpdatePanel updPanel = null;
					RegularExpressionValidator reValidator = null;
					switch (error.attributeName)
					{
						case "illegalWord":
							rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
							updPanel = rptTestArgs.Items[0].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
							reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
							reValidator.IsValid = false;
							reValidator.ErrorMessage = GetErrorText(error.type);
							updPanel.Update();
							break;
						default:

							break;
					}
					return;
				}
				// Marks the first multi-select list box of item 0 with the GetErrorText message.
				if ((error.elementName.ToLower() == "setup") && (testID == 2007))
				{
					Repeater rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
					UpdatePanel updPanel = rptTestArgs.Items[0].FindControl("pnlMultiSelectListBox") as UpdatePanel;
					RegularExpressionValidator reValidator = updPanel.FindControl("revdefaultMultiSelectListBoxValidator") as RegularExpressionValidator;
					reValidator.IsValid = false;
					reValidator.ErrorMessage = GetErrorText(error.type);
					updPanel.Update();
					return;
				}
				if ((testID == 5009))
				{

					Repeater rptTestArgs = null;
					UpdatePanel updPanel = null;
					RegularExpressionValidator reValidator = null;
					switch (error.attributeName)
					{
						case "audioBitDepth":
							rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
							updPanel = rptTestArgs.Items[0].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
							reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
							reValidator.IsValid = false;
							reValidator.ErrorMessage = GetErrorText(error.type);
							updPanel.Update();
							break;
						default:
							break;
					}
					return;
				}
				// These two tests also skip the element-name check. Any attribute marks the first
				// text box of item 0 with the GetErrorText message.
				if (testID == 2011)
				{
					Repeater rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
					UpdatePanel updPanel = rptTestArgs.Items[0].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
					RegularExpressionValidator reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
					reValidator.IsValid = false;
					reValidator.ErrorMessage = GetErrorText(error.type);
					updPanel.Update();
					return;

				}
				if (testID == 1204)
				{
					Repeater rptTestArgs = rptItemTest.Items[0].FindControl("rptTestArgs") as Repeater;
					UpdatePanel updPanel = rptTestArgs.Items[0].FindControl("defaultTxtBoxUpdPanel") as UpdatePanel;
					RegularExpressionValidator reValidator = updPanel.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
					reValidator.IsValid = false;
					reValidator.ErrorMessage = GetErrorText(error.type);
					updPanel.Update();
					return;

				}

				// The remaining case covers per-test override fields. Both the panel ID and the
				// validator ID are chosen from elementName, and the validator is looked up only
				// inside that panel.
				string controlName = "rev";
				string parentUpdPanelId = String.Empty;
				switch (error.elementName)
				{
					case "TestPreRoll":
						parentUpdPanelId = "testOverrideDefaultsUpdPanelI";
						controlName += "txtItemPreRoll";
						break;
					case "TestPostRoll":
						parentUpdPanelId = "testOverrideDefaultsUpdPanelII";
						controlName += "txtItemPostRoll";
						break;
					case "TestSpotCheck":
						parentUpdPanelId = "testOverrideDefaultsUpdPanelIII";
						controlName += "txtSpotCheckItem";
						break;
					// All report thresholds and the black and white levels share the same panel
					// and differ only in the validator ID.
					case "TestInfoUntilOccurences":
						parentUpdPanelId = "testOverrideDefaultsUpdPanelIIII";
						controlName += "txtReportInfo";
						break;
					case "TestWarningUntilOccurences":
						parentUpdPanelId = "testOverrideDefaultsUpdPanelIIII";
						controlName += "txtReportWarning";
						break;
					case "TestErrorUntilOccurences":
						parentUpdPanelId = "testOverrideDefaultsUpdPanelIIII";
						controlName += "txtReportError";
						break;
					case "TestAbortUntilOccurences":
						parentUpdPanelId = "testOverrideDefaultsUpdPanelIIII";
						controlName += "txtReportAbort";
						break;
					case "TestStopTestAfterOccurences":
						parentUpdPanelId = "testOverrideDefaultsUpdPanelIIII";
						controlName += "txtStopReportAfter";
						break;
					case "TestBlackLevel":
						parentUpdPanelId = "testOverrideDefaultsUpdPanelIIII";
						controlName += "txtBlackLevel";
						break;
					case "TestWhiteLevel":
						parentUpdPanelId = "testOverrideDefaultsUpdPanelIIII";
						controlName += "txtWhiteLevel";
						break;
					// An unlisted element sets both IDs to "unknown". Unless controls with those
					// IDs exist, this ends in LogUnknownError.
					default:
						parentUpdPanelId = "unknown";
						controlName = "unknown";
						break;
				}
				if (!string.IsNullOrEmpty(error.attributeName))
				{
					// The upper-cased attribute is appended. For example, "TestPreRoll" with
					// attributeName "Value" gives "revtxtItemPreRollVALUE".
					controlName += error.attributeName.ToUpper();  // Not using ToLower to adhere to the html naming conventions
					// An attribute equal to "mode", ignoring case, overrides both IDs for any
					// element, including the "unknown" default.
					if (error.attributeName.ToUpper() == "MODE")
					{
						parentUpdPanelId = "ddlSpotCheckUpd";
						controlName = "revddlSpotCheckMODE";
					}
				}
				// The override panels are searched directly under repeaterItem, not under
				// rptItemTest.
				UpdatePanel parentUpdPanel = repeaterItem.FindControl(parentUpdPanelId) as UpdatePanel;
				RegularExpressionValidator control = null;
				if (parentUpdPanel != null)
				{
					control = parentUpdPanel.FindControl(controlName) as RegularExpressionValidator;
				}
				// A missing panel leaves control null, so both a missing panel and a missing
				// validator end in LogUnknownError.
				if (control != null)
				{
					control.IsValid = false;
					// As in the template branch, OnlyOneCanBeSet appends its note to the existing
					// Text on each call.
					control.Text += error.type == ErrorType.OnlyOneCanBeSet ? " Only 1 Parameter can be set" : "";
					parentUpdPanel.Update();
					return;
				}
				LogUnknownError(error);

			}
		}
	}

}
