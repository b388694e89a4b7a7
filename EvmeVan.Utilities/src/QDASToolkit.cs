using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using log4net;

namespace EvmeVan.Utilities
{
	/// <summary>
	/// This kit contains methods for managing the QDAS data transfer.
	/// </summary>
	public class QDASToolkit
	{
		#region - Constructors, Destructors -
		/// <summary>
		/// Constructor
		/// </summary>
		public QDASToolkit()
		{
		}
		#endregion //- Constructors, Destructors -


		#region private variables

		private static int iNumberTolerances = 0;
		private static int iNumberPressOpRelObs = 0;
		private static int iNumberWorkpieceRelObs = 0;
		private static int iNumberTimeRelObs = 0;

		private static int iMaxMeasurements;
		private static int iModeSubdir;
		private static int iIncMode;
		private static int iBeginSection;
		private static int iBeginSection_Obs;

		/// <summary>
		/// store the limits/Intercepts-values resp. of all/maximum 12 tolerances
		/// //  [x,0] = row for part 1 (force-tol-values)
		/// //  [x,1] = row for part 2 (-"-)    
		/// //  [x,2] = row for part 3 (stroke-tol-values)   
		/// //  [x,3] = row for part 4 (-"- )
		/// </summary>
		private static double[,] ArrValuesBorder = new double[12, 4];

		private static string sPrefix = "QSSTAT_";
		private static string sNameMasterDFDFile = "DFD_Vorlage_2_0.ini";
		private static string sNameMasterDFDFile_WorkpieceRelObs = "DFD_Vorlage_2_0_WorkpieceRelObs.ini";
		private static string sNameMasterDFDFile_TimeRelObs = "DFD_Vorlage_2_0_TimeRelObs.ini";
		private static string sDSName_Old = "";

		#endregion

		#region - private declaration -
		
		private const int cOffsetTolNr = 12; // Field length of Tolerance Section Entry
		private const int cOffsetOberserverNr = 10;// Field length of Observer Section Entry

		private const int cNumberColsPressResult = 23; // number of columns

		/* Press Result File Integrationgs */
		private const int cColType = 1;			// $1
		private const int cColTotalQuality = 2; // $2
		private const int cColQualityTol = 3;	// $3
		private const int cColQualityObs = 4;	// $4
		private const int cColDateTime = 5;		// $5
		private const int cColControl = 6;		// $6
		private const int cColProjectName = 7;	// $7
		private const int cColAxisNr = 8;		// $8
		private const int cColDataset = 9;		// $9
		private const int cColCurveId = 10;		// $10
		private const int cColWorkIntegral = 11;// $11
		private const int cColF_smax = 12;      // $12
		private const int cColFmax = 13;        // $13
		private const int cColsmax = 14;        // $14
		private const int cCols_Fmax = 15;      // $15
		private const int cColTolOffset = 16;   // $16
		private const int cColUserName = 17;    // $17
		private const int cColUserLevel = 18;   // $18
		private const int cColIdent1 = 19;      // $19
		private const int cColIdent2 = 20;      // $20
		private const int cColIdent3 = 21;      // $21
		private const int cColIdent4 = 22;      // $22


		private const int cBaseTolTyp = 0;                  //                    -|
		private const int cBaseTolID = 1;                   //                     |
		private const int cBaseTolLogic = 2;                //                     |
		private const int cBaseTolRelevance = 3;            //                     |
		private const int cBaseTolAverageValue = 4;         //                     |
		private const int cBaseTolIntersectionValue = 5;    //                     |
		private const int cBaseTolUnderflow = 6;            // see PressResult BO. |
		private const int cBaseTolOverflow = 7;             //                     |
		private const int cBaseTolTop = 8;                  //                     |
		private const int cBaseTolBottom = 9;               //                     |
		private const int cBaseTolLeft = 10;                //                     |
		private const int cBaseTolRight = 11;               //                    -|

		private const int cBaseObsType = 0;
		private const int cBaseObsID = 1;
		private const int cBaseObsName = 2;
		private const int cBaseObsQuality = 3;
		private const int cBaseObsValue = 4;
		private const int cBaseObsMinValue = 5;
		private const int cBaseObsMaxValue = 6;
		private const int cBaseObsUnit = 7;
		private const int cBaseObsHasMinimum = 8;
		private const int cBaseObsHasMaximum = 9;

		// _Max 12 ==> der QDAS ini liefert FIXEN TEXT anstatt die Anzahl, daher gehen wir von max. Zwoelfen aus. 
		//              Die Anzahl wird dann direkt aus dem aktuellen Dataset bestimmt.

		private const int cMaxTolerances = 12;
		
		private const int cNumberFixCriteria = 9;
		private const int cNumberFixCriteriaObs = 1;

		private const string cAxis = "Axis-";

		#endregion private variables

		#region delegates
		#endregion delegates

		#region public properties
		/// <summary>
		/// Gets or sets the number.
		/// </summary>
		/// <value>
		/// The number.
		/// </value>
		public static int number
		{
			get { return iMaxMeasurements; }
			set { iMaxMeasurements = value; }
		}

		/// <summary>
		/// Gets or sets the structure subdir.
		/// </summary>
		/// <value>
		/// The structure subdir.
		/// </value>
		public static int StructureSubdir
		{
			get { return iModeSubdir; }
			set { iModeSubdir = value; }
		}
		/// <summary>
		/// Gets or sets the increment mode.
		/// </summary>
		/// <value>
		/// The increment mode.
		/// </value>
		public static int IncrementMode
		{
			get { return iIncMode; }
			set { iIncMode = value; }
		}
		private ILog Logger { get; set; }
		#endregion public properties

		#region static methods

		/// <summary>
		/// Writes the DFX file.
		/// </summary>
		/// <param name="XSLT_Output_Filename">Name of the XSLT output filename.</param>
		/// <param name="sPathMasterDFDFile">The s path master DFD file.</param>
		/// <param name="sPathOutputDFDFileBase">The s path output DFD file base.</param>

		// generate the DFX Line for Press Result File
		public static void Write_DFX_File(string XSLT_Output_Filename, string sPathMasterDFDFile, string sPathOutputDFDFileBase)
		{
			int iLineNumberXSLT = 0;
			int iObsLineNumber = 0;								// line number to the single observables
			string[] strXSLT_Output = FileToolkit.ReadTextFile(XSLT_Output_Filename);
			string[] DFX_Line = new string[iMaxMeasurements];
			string[] DFX_Line_Obs = new string[iMaxMeasurements];
			List<string> DFD_Line = new List<string>();
			List<string> DFD_Line_Obs = new List<string>();
			string sPathOutput = "";
			string sPathOutputObs = "";
			/* Split String Result from C# Class SQL to a String Field*/

			while (iLineNumberXSLT < strXSLT_Output.GetLength(0))
			{
				string strLine = strXSLT_Output[iLineNumberXSLT];
				string[] TokenList = StringTokenizer.TokenizeString(strLine, ';');



				/* PressResult */
				if (TokenList[1] == "PressResult")
				{
					// DFX: generate only 1 entry in DFX-file per loop
					// get number of column and make a string instead of an integer
					int iAxis = Convert.ToInt32(TokenList[cColAxisNr]);
					string sAxis = iAxis.ToString();
					// output path
					if (iModeSubdir == 0)
						sPathOutput = Path.Combine(sPathOutputDFDFileBase, TokenList[6], cAxis + sAxis, TokenList[9]);
					else
						sPathOutput = Path.Combine(sPathOutputDFDFileBase, TokenList[6], TokenList[cColDataset], cAxis + sAxis);
					// if no directory is there, create one
					if (!(File.Exists(sPathOutput)))
					{
						Directory.CreateDirectory(sPathOutput);
					}
					// is the Dataset name changed?
					if (iModeSubdir == 0)
						sDSName_Old = TokenList[cColDataset];
					else
						sDSName_Old = TokenList[cColAxisNr];


					string sMasterDFD_file = Path.Combine(sPathMasterDFDFile, sNameMasterDFDFile);   // has constant filename. See Vs2008-Debug

					Generate_DFD_File(ref DFD_Line, sMasterDFD_file, "", TokenList);

					DFX_Line = new string[1];

					Generate_DFX_File(ref DFX_Line, 0, TokenList);

					// Press Measurement - Write New File
					if (iLineNumberXSLT == 0)
					{
						Write_DFD_File(DFD_Line, sPathOutput);
						Save_DFX_File(DFX_Line, sPathOutput);
					}
					// subsequent Press Measurements - Write Date into Buffer
					else // iLineNumberXSLT > 0
					{

						int iCheck_Write_DFD_File = Check_Write_DFD_File(DFD_Line, sPathOutput);
						if (iCheck_Write_DFD_File == 0)
						{
							Write_DFD_File(DFD_Line, sPathOutput);
							Save_DFX_File(DFX_Line, sPathOutput);
						}
						else // iCheck_Write_DFD_File != 0
						{
							int iNumberUML = GetNumberPressResults(sPathOutput);
							if (iNumberUML < iMaxMeasurements)
							{
								Save_DFX_File_Append_1(DFX_Line, sPathOutput);
							}
							else
							{
								Write_DFD_File(DFD_Line, sPathOutput);
								Save_DFX_File(DFX_Line, sPathOutput);
							}
						}
					}
					iLineNumberXSLT++;
				}



					/* Further Results */
				else
				{
					string sPathMasterDFD_Obs = sPathMasterDFDFile;

					CreateFurtherResultExport(ref DFD_Line_Obs, sPathOutputDFDFileBase, sPathMasterDFD_Obs, TokenList);				

					if (iNumberWorkpieceRelObs > 0)
					{
						sPathOutputObs = Path.Combine(sPathOutputDFDFileBase, "Obs_WorkpieceRelated");
					}		
					if (iNumberTimeRelObs > 0)
					{
						sPathOutputObs = Path.Combine(sPathOutputDFDFileBase, "Obs_TimeRelated");
					}
					if(!(File.Exists(sPathOutputObs)))					
					{
						Directory.CreateDirectory(sPathOutputObs);
					}
					DFX_Line_Obs = new string[1];

					Generate_DFX_File_Obs(ref DFX_Line_Obs, iObsLineNumber, TokenList);



					int iCheck_Write_DFD_File = Check_Write_DFD_File(DFD_Line_Obs, sPathOutputObs);
					if (iCheck_Write_DFD_File == 0)
					{
						Write_DFD_File(DFD_Line_Obs, sPathOutputObs);

						Save_DFX_File(DFX_Line_Obs, sPathOutputObs);
					}
					else
					{
						int iNumberFurRes = GetNumberFurtherResults(sPathOutputObs);
						if (iNumberFurRes < iMaxMeasurements)
						{
							Save_DFX_File_Append_Obs(DFX_Line_Obs, sPathOutputObs);
						}
						else
						{
							Write_DFD_File(DFD_Line_Obs, sPathOutputObs);

							Save_DFX_File(DFX_Line_Obs, sPathOutputObs);
						}
					}
					iLineNumberXSLT++;
				}
			}
		}



		/// <summary>
		/// Creates the further result export.
		/// </summary>
		/// <param name="DFD_Line_Obs">The DFD_ line_ obs.</param>
		/// <param name="sPathOutputFileBase">The s path output file base.</param>
		/// <param name="sPathMasterDFDFile_Obs">The s path master DF d_ obs.</param>
		/// <param name="TokenList">The token list.</param>
		/// <returns></returns>
		private static int CreateFurtherResultExport(ref List<string>DFD_Line_Obs, string sPathOutputFileBase, string sPathMasterDFDFile_Obs, string[] TokenList)
		{
			Generate_DFD_File_Obs(ref DFD_Line_Obs, sPathMasterDFDFile_Obs, TokenList);			
			return 0;
		}

		/// <summary>
		/// Writes the force tolerance.
		/// </summary>
		/// <param name="DFD_Line">The DFD_ line.</param>
		/// <param name="TokenList">The token list.</param>
		/// <param name="k">The k.</param>
		/// <param name="iCriterionNr">The i criterion nr.</param>
		/// <returns></returns>
		private static int WriteForceTolerance(ref List<string> DFD_Line,string[] TokenList,int k, int iCriterionNr)
		{
			DFD_Line.Add("");

			iCriterionNr++;
			string sCriterionNr = iCriterionNr.ToString();
			DFD_Line.Add("K2001/" + sCriterionNr + " " + sCriterionNr);
			
			// Tolerance Description
			int iTolNr = Convert.ToInt32(TokenList[k * cOffsetTolNr + iBeginSection + 1]);
			iTolNr = iTolNr - 1000 + 1; //number of tol-section
			DFD_Line.Add("K2002/" + sCriterionNr + " Tol."+ iTolNr.ToString());
			
			
			// Test results – Result is a result from a criterion
			DFD_Line.Add("K2004/" + sCriterionNr + " " + "0");

			// Decisive Results is a result for the Calculation assessment criteria
			DFD_Line.Add("K2005/" + sCriterionNr + " " + "3");
			
			// Leading Results is a result for the guideline checking
			DFD_Line.Add("K2007/" + sCriterionNr + " " + "0");

			// Overall result Gives a result for all assessments of the characteristic
			DFD_Line.Add("K2022/" + sCriterionNr + " " + "3");

			// Border Values
			// Top
			DFD_Line.Add("K2110/" + sCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + 9]);
			// Bottom
			DFD_Line.Add("K2111/" + sCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + 8]);
			
			// Is Upper Limit Value Tolerance Exceeded?
			DFD_Line.Add("K2120/" + sCriterionNr + " " + "1");
			// Is Lower Limit Value Tolerance Exceeded?
			DFD_Line.Add("K2121/" + sCriterionNr + " " + "1");
			// Sub-Dimension
			DFD_Line.Add("K2142/" + sCriterionNr + " " + "N");

			// Top Value
			DFD_Line.Add("K2800/" + sCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + 10]);
			// Bottom Value
			DFD_Line.Add("K2810/" + sCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + 11]);
			// Left Value
			DFD_Line.Add("K2820/" + sCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + 3]);
			// Right Value
			DFD_Line.Add("K2830/" + sCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + 2]);

			// y-accuracy (tun)
			DFD_Line.Add("K2840/" + sCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection]);
			// x-accuracy (tdz)
			DFD_Line.Add("K2850/" + sCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + 1]);

			return 0;
		}

		/// <summary>
		/// Writes the stroke tolerance.
		/// </summary>
		/// <param name="DFD_Line">The DFD_ line.</param>
		/// <param name="TokenList">The token list.</param>
		/// <param name="k">The k.</param>
		/// <param name="iCriterionNr">The i criterion nr.</param>
		/// <returns></returns>
		private static int WriteStrokeTolerance(ref List<string> DFD_Line, string[] TokenList, int k, int iCriterionNr)
		{
			DFD_Line.Add("");

			iCriterionNr++;
			string sCriterionNr = iCriterionNr.ToString();
			DFD_Line.Add("K2001/" + sCriterionNr + " " + sCriterionNr);
			// Tolerance Description
			int iTolNr = Convert.ToInt32(TokenList[k * cOffsetTolNr + iBeginSection + 1]);
			iTolNr = iTolNr - 2000+ 1; //number of tol-section
			DFD_Line.Add("K2002/" + sCriterionNr + " STol." + iTolNr.ToString());

			// Test results – Result is a result from a criterion
			DFD_Line.Add("K2004/" + sCriterionNr + " " + "0");

			// Decisive Results is a result for the Calculation assessment criteria
			DFD_Line.Add("K2005/" + sCriterionNr + " " + "3");       // hardcoded

			// Leading Results is a result for the guideline checking
			DFD_Line.Add("K2007/" + sCriterionNr + " " + "0");

			//Overall result Gives a result for all assessments of the characteristic
			DFD_Line.Add("K2022/" + sCriterionNr  + " " + "3"); // hardcoded

			// Top
			DFD_Line.Add("K2110/" + sCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + 10]);
			// Bottom
			DFD_Line.Add("K2111/" + sCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + 11]);
			// Is Upper Limit Value Tolerance Exceeded?
			DFD_Line.Add("K2120/" + sCriterionNr + " " + "1");
			// Is Lower Limit Value Tolerance Exceeded?
			DFD_Line.Add("K2121/" + sCriterionNr + " " + "1");
			// Sub-Dimension
			DFD_Line.Add("K2142/" + sCriterionNr + " " + "s");

			// Top Value
			DFD_Line.Add("K2800/" + sCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection+9]);
			// Bottom Value
			DFD_Line.Add("K2810/" + sCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection+8]);
			// Left Value
			DFD_Line.Add("K2820/" + sCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection+3]);
			// Right Value
			DFD_Line.Add("K2830/" + sCriterionNr + " " +  TokenList[k * cOffsetTolNr + iBeginSection+2]);

			// x-accuracy (tn)
			DFD_Line.Add("K2840/" + sCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection]);
			// y-accuracy (tdw)
			DFD_Line.Add("K2850/" + sCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection+1]);
	
			return 0;
		}



		/// <summary>
		/// check the Criterions in New and Old File on difference
		/// </summary>
		/// <param name="iNumberTol_Old"></param>
		/// <param name="TokenLine"></param>
		private static bool CheckCriteria(int iNumberTol_Old, string[] TokenLine)
		{
			int iNumberTol_New = 0;
			string sTypeTolerance;
			bool bCriteriaChanged = false;
			if(iNumberTol_Old == 0)
			{
				return false;
			}
			// find out how many tolerances there are
			for (int i = 0; i < cMaxTolerances; i++)
			{
				sTypeTolerance = TokenLine[i * cOffsetTolNr + iBeginSection];
				if ((sTypeTolerance != "ForceTolerance") && (sTypeTolerance != "StrokeTolerance"))
				{
					iNumberTol_New = i;
					i = cMaxTolerances;
				}
			}
			// if the count is different, skip the rest of this routine
			if (iNumberTol_Old != iNumberTol_New)
			{
				return true;
			}
			for (int i = 0; i < cMaxTolerances; i++)
			{
				sTypeTolerance = TokenLine[i * cOffsetTolNr + iBeginSection];
				if (sTypeTolerance == "ForceTolerance")
				{
					// Top
					if (ArrValuesBorder[i,0] != Convert.ToDouble(TokenLine[i * cOffsetTolNr + iBeginSection + 9]))
					{
						i = cMaxTolerances;
						bCriteriaChanged = true;
					}
					// Bottom
					if (!bCriteriaChanged && (ArrValuesBorder[i,1] != Convert.ToDouble(TokenLine[i * cOffsetTolNr + iBeginSection + 8])))
					{
						i = cMaxTolerances;
						bCriteriaChanged = true;
					}
					// Left
					if (!bCriteriaChanged && (ArrValuesBorder[i,2] != Convert.ToDouble(TokenLine[i * cOffsetTolNr + iBeginSection + 10])))
					{
						i = cMaxTolerances;
						bCriteriaChanged = true;
					}
					// Right
					if (!bCriteriaChanged && (ArrValuesBorder[i,3] != Convert.ToDouble(TokenLine[i * cOffsetTolNr + iBeginSection + 11])))
					{
						i = cMaxTolerances;
						bCriteriaChanged = true;
					}
				}
				else if (sTypeTolerance == "StrokeTolerance")
				{
					// Top
					if (ArrValuesBorder[i,0] != Convert.ToDouble(TokenLine[i * cOffsetTolNr + iBeginSection + 10]))
					{
						i = cMaxTolerances;
						bCriteriaChanged = true;
					}
					// Bottom
					if (!bCriteriaChanged && (ArrValuesBorder[i,1] != Convert.ToDouble(TokenLine[i * cOffsetTolNr + iBeginSection + 11])))
					{
						i = cMaxTolerances;
						bCriteriaChanged = true;
					}
					// Left
					if (!bCriteriaChanged && (ArrValuesBorder[i,2] != Convert.ToDouble(TokenLine[i * cOffsetTolNr + iBeginSection + 9] )))
					{
						i = cMaxTolerances;
						bCriteriaChanged = true;
					}
					// Right
					if (!bCriteriaChanged && (ArrValuesBorder[i,3] != Convert.ToDouble(TokenLine[i * cOffsetTolNr + iBeginSection + 8])))
					{
						i = cMaxTolerances;
						bCriteriaChanged = true;
					}
				}
				else
				{
					iNumberTol_New = i;
					i = cMaxTolerances;
					bCriteriaChanged = false;
				}
			}
			return bCriteriaChanged;
		}


		/// <summary>
		/// Gets the N fTolerances.
		/// </summary>
		private static void GetNumberFTolerances()
		{
		}

		/// <summary>
		/// Gets the NSTolerances.
		/// </summary>
		private static void GetNumberSTolerances()
		{
		}

		/// <summary>
		/// Writes the observer.
		/// </summary>
		/// <param name="DFD_Line">The DFD_ line.</param>
		/// <param name="iCriterionNr">The i criterion nr.</param>
		/// <param name="iObserverNr">The i observer nr.</param>
		/// <param name="TokenList">The token list.</param>
		private static void WriteObserver(ref List<string> DFD_Line,int iCriterionNr, int iObserverNr, string[] TokenList)
		{
			iCriterionNr++;
			string sCriterionNr = iCriterionNr.ToString();
			
			DFD_Line.Add("K2001/" + sCriterionNr + " " + sCriterionNr);
			DFD_Line.Add("K2002/" + sCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs +2]); // 2 = name 
			DFD_Line.Add("K2003/" + sCriterionNr + " " + "PressOpRelated");
			DFD_Line.Add("K2004/" + sCriterionNr + " " + "0");
			// Decisive Results is a result for the Calculation assessment criteria
			DFD_Line.Add("K2005/" + sCriterionNr + " " + "3");       // hardcoded
			// Leading Results is a result for the guideline checking
			DFD_Line.Add("K2007/" + sCriterionNr + " " + "0");
			// Overall result Gives a result for all assessments of the characteristic
			DFD_Line.Add("K2022/" + sCriterionNr  + " " + "3"); // hardcoded
			// Top
			DFD_Line.Add("K2110/" + sCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs +5]);
			// Bottom
			DFD_Line.Add("K2111/" + sCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs +6]);
			// Is Upper Limit Value Tolerance Exceeded?
			if(TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs +8] == "true")
				DFD_Line.Add("K2120/" + sCriterionNr + " " + "1");
			else
				DFD_Line.Add("K2120/" + sCriterionNr + " " + "0");
			// Is Lower Limit Value Tolerance Exceeded?
			if (TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + 9] == "true")
				DFD_Line.Add("K2121/" + sCriterionNr + " " + "1");
			else
				DFD_Line.Add("K2121/" + sCriterionNr + " " + "0");
			// Sub-Dimension
			DFD_Line.Add("K2142/" + sCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs +7].Trim());
			// Measured Value
			DFD_Line.Add("K2800/" + sCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs +1]);
		}

		/// <summary>
		/// Writes observer from WorkPieceRelategroup.
		/// </summary>
		/// <param name="DFD_Line">The DFD_ line.</param>
		/// <param name="iCriterionNr">The i criterion nr.</param>
		/// <param name="iObserverNr">The i observer nr.</param>
		/// <param name="TokenList">The token list.</param>
		private static void WriteObs_WorkPieceRelated(ref List<string> DFD_Line, int iCriterionNr, int iObserverNr, string[] TokenList)
		{
			iCriterionNr++;
			string sCriterionNr = iCriterionNr.ToString();
			
			DFD_Line.Add("K2001/" + sCriterionNr + " " + sCriterionNr);
			DFD_Line.Add("K2002/" + sCriterionNr + " " + TokenList[iObserverNr * 10 + iBeginSection_Obs + 2]); // 2 = name 
			DFD_Line.Add("K2003/" + sCriterionNr + " " + TokenList[iObserverNr*10+iBeginSection_Obs]);
			DFD_Line.Add("K2004/" + sCriterionNr + " " + "0");
			// Decisive Results is a result for the Calculation assessment criteria
			DFD_Line.Add("K2005/" + sCriterionNr + " " + "3");       // hardcoded
			// Leading Results is a result for the guideline checking
			DFD_Line.Add("K2007/" + sCriterionNr + " " + "0");
			// Overall result Gives a result for all assessments of the characteristic
			DFD_Line.Add("K2022/" + sCriterionNr + " " + "3"); // hardcoded

			// Top
			DFD_Line.Add("K2110/" + sCriterionNr + " " + TokenList[iObserverNr * 10 + iBeginSection_Obs + 5]);
			// Bottom
			DFD_Line.Add("K2111/" + sCriterionNr + " " + TokenList[iObserverNr * 10 + iBeginSection_Obs + 6]);
			// Is Upper Limit Value Tolerance Exceeded?
			if (TokenList[iObserverNr * 10 + iBeginSection_Obs + 8] == "true")
				DFD_Line.Add("K2120/" + sCriterionNr + " " + "1");
			else
				DFD_Line.Add("K2120/" + sCriterionNr + " " + "0");

			// Is Lower Limit Value Tolerance Exceeded?
			if (TokenList[iObserverNr * 10 + iBeginSection_Obs + 9] == "true")
				DFD_Line.Add("K2121/" + sCriterionNr + " " + "1");
			else
				DFD_Line.Add("K2121/" + sCriterionNr + " " + "0");
			// Sub-Dimension
			DFD_Line.Add("K2142/" + sCriterionNr + " " + TokenList[iObserverNr * 10 + iBeginSection_Obs + 7].Trim());
			// Measured Value
			DFD_Line.Add("K2800/" + sCriterionNr + " " + TokenList[iObserverNr * 10 + iBeginSection_Obs + 1]);
		}

		/// <summary>
		/// Writes the obs_ time related.
		/// </summary>
		/// <param name="DFD_Line">The DFD_ line.</param>
		/// <param name="iCriterionNr">The i criterion nr.</param>
		/// <param name="iObserverNr">The i observer nr.</param>
		/// <param name="TokenList">The token list.</param>
		private static void WriteObs_TimeRelated(ref List<string> DFD_Line, int iCriterionNr, int iObserverNr, string[] TokenList)
		{
			iCriterionNr++;
			string sCriterionNr = iCriterionNr.ToString();
			
			DFD_Line.Add("K2001/" + sCriterionNr + " " + sCriterionNr);
			DFD_Line.Add("K2002/" + sCriterionNr + " " + TokenList[iObserverNr * 10 + iBeginSection_Obs + 2]); // 2 = name 
			DFD_Line.Add("K2003/" + sCriterionNr + " " + TokenList[iObserverNr * 10 + iBeginSection_Obs]);
			DFD_Line.Add("K2004/" + sCriterionNr + " " + "0");
			// Decisive Results is a result for the Calculation assessment criteria
			DFD_Line.Add("K2005/" + sCriterionNr + " " + "3");       // hardcoded
			// Leading Results is a result for the guideline checking
			DFD_Line.Add("K2007/" + sCriterionNr + " " + "0");
			// Overall result Gives a result for all assessments of the characteristic
			DFD_Line.Add("K2022/" + sCriterionNr + " " + "3"); // hardcoded
			
			// Top
			DFD_Line.Add("K2110/" + sCriterionNr + " " + TokenList[iObserverNr * 10 + iBeginSection_Obs + 5]);
			// Bottom
			DFD_Line.Add("K2111/" + sCriterionNr + " " + TokenList[iObserverNr * 10 + iBeginSection_Obs + 6]);
			// Is Upper Limit Value Tolerance Exceeded?
			if (TokenList[iObserverNr * 10 + iBeginSection_Obs + 8] == "true")
				DFD_Line.Add("K2120/" + sCriterionNr + " " + "1");
			else
				DFD_Line.Add("K2120/" + sCriterionNr + " " + "0");

			// Is Lower Limit Value Tolerance Exceeded?
			if (TokenList[iObserverNr * 10 + iBeginSection_Obs + 9] == "true")
				DFD_Line.Add("K2121/" + sCriterionNr + " " + "1");
			else
				DFD_Line.Add("K2121/" + sCriterionNr + " " + "0");
			// Sub-Dimension
			DFD_Line.Add("K2142/" + sCriterionNr + " " + TokenList[iObserverNr * 10 + iBeginSection_Obs + 7].Trim());
			// Measured Value
			DFD_Line.Add("K2800/" + sCriterionNr + " " + TokenList[iObserverNr * 10 + iBeginSection_Obs + 1]);
		}
		/// <summary>
		/// Writes the border values of all (maximum 12) tolerances to compare old IK-File with new measured one
		/// </summary>
		/// <param name="TokenList">The token list.</param>
		private static void SaveBorderValuesTol(string[] TokenList)
		{
			string sTypeTolerance;
			int iBeginSection = cNumberColsPressResult;

			for (int i = 0; i < cMaxTolerances; i++)
			{
				sTypeTolerance = TokenList[i * cOffsetTolNr + iBeginSection];
				if (sTypeTolerance == "ForceTolerance")
				{
					ArrValuesBorder[i, 0] = Convert.ToDouble(TokenList[i * cOffsetTolNr + iBeginSection + 9]);
					ArrValuesBorder[i, 1] = Convert.ToDouble(TokenList[i * cOffsetTolNr + iBeginSection + 8]);
					ArrValuesBorder[i, 2] = Convert.ToDouble(TokenList[i * cOffsetTolNr + iBeginSection + 10]);
					ArrValuesBorder[i, 3] = Convert.ToDouble(TokenList[i * cOffsetTolNr + iBeginSection + 11]);
				}
				else if (sTypeTolerance == "StrokeTolerance")
				{
					// Top
					ArrValuesBorder[i, 0] = Convert.ToDouble(TokenList[i * cOffsetTolNr + iBeginSection + 10]);
					// Bottom
					ArrValuesBorder[i, 1] = Convert.ToDouble(TokenList[i * cOffsetTolNr + iBeginSection + 11]);
					// Left
					ArrValuesBorder[i, 2] = Convert.ToDouble(TokenList[i * cOffsetTolNr + iBeginSection + 9]);
					// Right
					ArrValuesBorder[i, 3] = Convert.ToDouble(TokenList[i * cOffsetTolNr + iBeginSection + 8]);
				}
				else
				{
					i = cMaxTolerances;
				}
			}
		}
		/// <summary>
		/// Gets the Checksum of File
		/// </summary>
		/// <param name="file"></param>
		/// <returns></returns>
		private static string GetChecksum(string file)
		{
			using (FileStream stream = File.OpenRead(file))
			{
				var sha = new System.Security.Cryptography.SHA256Managed();
				byte[] checksum = sha.ComputeHash(stream);
				return BitConverter.ToString(checksum).Replace("-", String.Empty);
			}
		}
		/// <summary>
		/// Calculates the number of K fields_1000.
		/// </summary>
		/// <param name="DFD_File">The DF d_ file.</param>
		/// <returns></returns>
		private static int CalcNumberOf_K_Fields_1000(List<string> DFD_File)
		{
			int iCriterionCountPart1 = 0;

			foreach (string strLine in DFD_File)
			{
				if (!string.IsNullOrEmpty(strLine))
				{
					string sIKToken1 = strLine.Substring(1, 1);
					if (sIKToken1 == "1")
					{
						iCriterionCountPart1++;
					}
				}
			}
			return iCriterionCountPart1;
		}
		/// <summary>
		/// Checks the write DFD file.
		/// </summary>
		/// <param name="DFD_File">The DFD_ file.</param>
		/// <param name="sPathOutput">The s path output.</param>
		/// <returns></returns>
		private static int Check_Write_DFD_File(List<string> DFD_File, string sPathOutput)
		{

			int iWrite = 0;						//0=write  1=nowrite
			if (File.Exists(Path.Combine(sPathOutput, "CurrentValidDFD.DAT")))
			{
				string sChecksum_old = GetChecksum(Path.Combine(sPathOutput, "CurrentValidDFD.DAT"));
				FileToolkit.WriteTextFile(DFD_File.ToArray(), Path.Combine(sPathOutput, "Dummy_DFD.DFD"));
				string sChecksum_new = GetChecksum(Path.Combine(sPathOutput, "Dummy_DFD.DFD"));
				FileToolkit.DeleteFile(Path.Combine(sPathOutput, "Dummy_DFD.DFD"));
				if (sChecksum_old == sChecksum_new)
				{
					iWrite = 1;
				}
			}
			return iWrite;
		}

		/// <summary>
		/// Generates the DFD file.
		/// </summary>
		/// <param name="DFD_File">The DFD_ file.</param>
		/// <param name="sPathMasterDFDFile">The s path master DFD file.</param>
		/// <param name="sPathOutputDFDFileBase">The s path output DFD file base.</param>
		/// <param name="TokenList">The token list.</param>
		private static void Generate_DFD_File(ref List<string> DFD_File, string sPathMasterDFDFile, string sPathOutputDFDFileBase, string[] TokenList)
		{
			DFD_File.Clear();
			FileToolkit.ReadTextFile_WithoutCommentLines(ref DFD_File, sPathMasterDFDFile);

			int iWritePosition;				// the write position while writing values to fixed fields
			int iTmp;						// help-var: temprararly store some values while writing into the file

			// LINE PROCESSING
			// replace fields in each line eg. #0 #1, ... 
			// Anzahl der Zeilen von DFD-Datei = Anzahl der Zeilen in C#-DFD-Datei incl. [0]-Zeile !
			int iCount_K = CalcNumberOf_K_Fields_1000(DFD_File);

			for (int i = 1; i <= iCount_K; i++)
			{
				iWritePosition = DFD_File[i].IndexOf('#');
				// Field on write position available:
				if (iWritePosition > 0)
				{
					iTmp = Convert.ToInt32(DFD_File[i].Substring(iWritePosition + 1));
					DFD_File[i] = DFD_File[i].Remove(iWritePosition);
					DFD_File[i] = DFD_File[i] + TokenList[iTmp];
				}
				else
				{
					iWritePosition = DFD_File[i].IndexOf('$');
					// Field number incremental available:
					if (iWritePosition > 0)
					{
						iTmp = Convert.ToInt32(DFD_File[i].Substring(iWritePosition + 1));
						DFD_File[i] = DFD_File[i].Remove(iWritePosition);
						string strPos = TokenList[iTmp];
						int iPos = Convert.ToInt32(strPos) + 1;
						DFD_File[i] = DFD_File[i] + iPos.ToString();
					}
				}

				iWritePosition = DFD_File[i].IndexOf('!');

				// Field need values from variable list:									
				if (iWritePosition > 0)
				{
					string[] splitsubstr = StringTokenizer.TokenizeString(DFD_File[i], '!');

					string strPos = TokenList[8];			// e.g. 8 is the cAxis value select from selectstring
					int iPos = Convert.ToInt32(strPos);
					DFD_File[i] = splitsubstr[iPos];       // splitsubstr[0] enthält den Anfang der Zeile und splitsubstr[1] das Suffix ab "!" also die zu substituierende Variable
				}
			}


			// CONTINUE PROCESSING
			// row number 3 = criterion counter
			int iCriterionNr = 9;  //criterion number zählt alle Tolerance und Beobachtungen ---> und braucht man um alle einem Teilmessblatt zuzuordnen (Couvert = Abschlussmessblatt)
			// variable for head length section
			iBeginSection = cNumberColsPressResult;
			iNumberTolerances = cMaxTolerances;
			iBeginSection_Obs = iBeginSection + cMaxTolerances * cOffsetTolNr;
			string sFirstTol = "";

			// scan from index 23 (tolerances part), so skip not needed fields
			for (int k = 0; k < cMaxTolerances; k++)
			{
				sFirstTol = TokenList[k * cOffsetTolNr + iBeginSection];
				if (sFirstTol == "ForceTolerance")
				{
					WriteForceTolerance(ref DFD_File, TokenList, k,iCriterionNr); // give the writer the token list (all saved col. - values of pressresult) and column-begin index number
					iCriterionNr++;
				}
				else if (sFirstTol == "StrokeTolerance")
				{
					WriteStrokeTolerance(ref DFD_File, TokenList, k, iCriterionNr);
					iCriterionNr++;
				}
				else
				{
					iNumberTolerances = k;
					iBeginSection_Obs = iBeginSection + k * cOffsetTolNr; // begin of (press operation releated) observer section in DFD-dataset tokenlist 
					k = cMaxTolerances;
				}
			}

			// Observer Section looping / Criterion Section during looping
			iNumberPressOpRelObs = 0;
			string sObserverType = "";
			int i2 = 0;
			sObserverType = TokenList[i2 * cOffsetOberserverNr + iBeginSection_Obs];
			while (!String.IsNullOrEmpty(sObserverType))
			{
				// Observer Section Now, because onyl tolarence sections consists of 12 rows!!
				sObserverType = TokenList[i2 * cOffsetOberserverNr + iBeginSection_Obs];
				switch (sObserverType)
				{
					case "WorkPieceRelated":
						// Do not export. Handled in other function
						i2++;
						break;
					case "TimeRelated":
						i2++;
						break;
					case "PressOperationRelated":
						DFD_File.Add("");
						WriteObserver(ref DFD_File, iCriterionNr, i2,TokenList); // handover line numbers 
						i2++;
						iCriterionNr++;
						iNumberPressOpRelObs++;
						break;
					default:
						sObserverType = "";
						break;
				}
			}

			// Total Criterion Counter:
			DFD_File[0] = "K0100 " + iCriterionNr.ToString();
		}



		/// <summary>
		/// Generates the DFD file obs.
		/// </summary>
		/// <param name="DFD_File">The DFD_ file.</param>
		/// <param name="sPathMasterDFDFile">The s path master DFD file.</param>
		/// <param name="TokenList">The token list.</param>
		private static void Generate_DFD_File_Obs(ref List<string> DFD_File, string sPathMasterDFDFile, string [] TokenList)
		{
			int iWritePosition;				// the write position while writing values to fixed fields
			int iTmp;						// help-var: temprararly store some values while writing into the file
			string sObsType;
			int iLine = 0;                  //Zeilen der DFX-Datei
			string sDFDFile = "";
			DFD_File.Clear();
			iBeginSection_Obs = cNumberColsPressResult;  // here begin observer section (after tolerance section) in DFD-TokenList
			sObsType = TokenList[iLine * cOffsetOberserverNr + iBeginSection_Obs];
			// Which type of observed value is to export?
			// ................................................................
			switch (sObsType)
			{
				case "WorkPieceRelated":
					{
						// Name of source data file containing the format information:
						sDFDFile = Path.Combine(sPathMasterDFDFile, sNameMasterDFDFile_WorkpieceRelObs);
						break;
					}
				case "TimeRelated":
					{
						// Name of source data file containing the format information:
						sDFDFile = Path.Combine(sPathMasterDFDFile, sNameMasterDFDFile_TimeRelObs);
						
						break;
					}
			}

			// Parse master DFD file:
			// ................................................................
			FileToolkit.ReadTextFile_WithoutCommentLines(ref DFD_File, sDFDFile);
			
			// Nachbearbeitung     nun müssen noch Platzhalter innerhalb der DFD-Header-File ausgetauscht  werden !!!
			// Je nach Export Art gehen wir in die jeweilige Datei
			int iCount_K = CalcNumberOf_K_Fields_1000(DFD_File);
			for (int i = 1; i <= iCount_K; i++)
			{
				iWritePosition = DFD_File[i].IndexOf('#');
				// Field on write position available:
				if (iWritePosition > 0)
				{
					iTmp = Convert.ToInt32(DFD_File[i].Substring(iWritePosition + 1));
					DFD_File[i] = DFD_File[i].Remove(iWritePosition);
					DFD_File[i] = DFD_File[i] + TokenList[iTmp];
				}
				else
				{
					iWritePosition = DFD_File[i].IndexOf('$');
					// Field number incremental available:
					if (iWritePosition > 0)
					{
						DFD_File[i] = DFD_File[i].Remove(iWritePosition);
						DFD_File[i] = DFD_File[i] + "x"; //hier stand sonst ein Zeitstempel
					}
				}

				iWritePosition = DFD_File[i].IndexOf('!');
				// Field need values from variable list:									
				if (iWritePosition > 0)
				{
					string[] splitsubstr = StringTokenizer.TokenizeString(DFD_File[i], '!');

					string strPos = TokenList[8];			// e.g. 8 is the cAxis value select from selectstring
					int iPos = Convert.ToInt32(strPos);
					DFD_File[i] = splitsubstr[iPos];       // splitsubstr[0] enthält den Anfang der Zeile und splitsubstr[1] das Suffix ab "!" also die zu substituierende Variable
				}
			}

			

				
			// Observer Section looping
			iLine = 0;
			iNumberPressOpRelObs = 0;
			iNumberWorkpieceRelObs = 0;
			iNumberTimeRelObs = 0;

			// write # of criteria
			int iCriterionNr = 1;

			sObsType = TokenList[iLine * cOffsetOberserverNr + iBeginSection_Obs];
			while (!String.IsNullOrEmpty(sObsType))
			{
				// Observer Section Now
				sObsType = TokenList[iLine * cOffsetOberserverNr + iBeginSection_Obs];
				switch (sObsType)
				{
					case "PressOperationRelated":
							DFD_File.Add("");
							WriteObserver(ref DFD_File, iCriterionNr, iLine, TokenList); // handover line numbers 
							iLine++;
							iCriterionNr++;							
							iNumberPressOpRelObs++;
						break;
					case "WorkPieceRelated":
							DFD_File.Add("");
							WriteObs_WorkPieceRelated(ref DFD_File, iCriterionNr, iLine, TokenList); // handover line numbers 
							iLine++;
							iCriterionNr++;
							iNumberWorkpieceRelObs++;
						break;
						case "TimeRelated":
							DFD_File.Add("");
							WriteObs_TimeRelated(ref DFD_File, iCriterionNr, iLine, TokenList); // handover line numbers 
							iLine++;
							iCriterionNr++;
							iNumberTimeRelObs++;
						break;
				default:
						sObsType = "";
						break;
				}
			}

			// Total Criterion Counter:
			DFD_File[0] = "K0100 " + iCriterionNr.ToString();
		}
		/// <summary>
		/// Generates the DFX file.
		/// </summary>
		/// <param name="DFX_Line">The DFX_ line.</param>
		/// <param name="iIndex">The index.</param>
		/// <param name="TokenList">The token list.</param>
		private static void Generate_DFX_File(ref string[] DFX_Line, int iIndex, string[] TokenList)
		{
			string sFixedSubdimension = "0";
			// Field separators:
			string sFS, sCS;
			int iOffset, iScale, iValue, iPrecision;
			string sOffset, sValue, sPrecision;

			sFS = ((char)15).ToString();
			sCS = ((char)20).ToString();
			iOffset = 0;
			iScale = 255;
			iValue = 190;			//190 durch beschönigung wert groesser 0
			iPrecision = 1000;
			sOffset = iOffset.ToString();
			string sScale2 = iScale.ToString();
			sValue = iValue.ToString();
			sPrecision = iPrecision.ToString();
			string sField = "K0014/";


			// Field "Identification"
			// Es muss auf jeden Fall ein "Identification" Block rein. Wird über Fakten und Regeln gesteuert.

			string sOkStatus;
			if (TokenList[2] == "IsOk")
				sOkStatus = "0";
			else
				sOkStatus = "1";

			DFX_Line[iIndex] = sPrecision + sCS +sOkStatus + sCS + sFixedSubdimension + sCS;


			// Zeitstempel des Drueckvorganges, bzw. Ende
			TokenList[5] = TokenList[5].Replace('T', '/');
			int iIndex2 = TokenList[5].IndexOf('.');
			if (iIndex2 > -1)
			{
				TokenList[5] = TokenList[5].Remove(iIndex2);
			}			
			DFX_Line[iIndex] = DFX_Line[iIndex] + sOffset + sCS + TokenList[5] + sFS; // K0003


			// Field "Aggregation"
			// Aggregation: driveway, return stroke, result

			// Quality:
			int iQuality = GetQualityValue(TokenList[3]);
			DFX_Line[iIndex] = DFX_Line[iIndex] + iPrecision + sCS + iQuality + sCS + sFixedSubdimension + sCS  + sOffset + sFS; // K0005

			iQuality = GetQualityValue(TokenList[4]);
			DFX_Line[iIndex] = DFX_Line[iIndex] + iPrecision + sCS + iQuality + sCS + sFixedSubdimension + sCS + sOffset + sFS; // K0005


			// Field "Subdimensions"
			DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[13] + sCS + sOffset + sFS; // K0007
			DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[15] + sCS + sOffset + sFS; // K0007
			DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[14] + sCS + sOffset + sFS; // K0007
			DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[12] + sCS + sOffset + sFS; // K0007
			DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[16] + sCS + sOffset + sFS; // K0007
			DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[11] + sCS + sOffset + sFS; // K0007



			// each criterion
			for (int i = 0; i < iNumberTolerances; i++)
			{
				string sType = TokenList[i * cOffsetTolNr + iBeginSection];
				string sLogic = TokenList[i * cOffsetTolNr + iBeginSection + 2];
				int iTolTop = 0;
				int iTolBottom = 0;
				if (TokenList[i * cOffsetTolNr + iBeginSection + 7] == "true") iTolTop = 1;
				if (TokenList[i * cOffsetTolNr + iBeginSection + 6] == "true") iTolBottom = 1;

				if (sType == "ForceTolerance")
				{
					// normal tolerances
					if (sLogic == "Normal")
					{
						// is measured value out of tolerance
						if (iTolTop == 1 || iTolBottom == 1)
						{
							// is upper tolerance = bottom tol.? if yes, use Gut / else, use Rework or scrap
							if (TokenList[i * cOffsetTolNr + iBeginSection + 10] == TokenList[i * cOffsetTolNr + iBeginSection + 11])
							{
								DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[i * cOffsetTolNr + iBeginSection + 4] + sCS + sOffset + sFS; // K0009
							}
							else
							{
								DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[i * cOffsetTolNr + iBeginSection + 4] + sCS + sValue + sFS; // K0009
							}
						}
						else
						{
							DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[i * cOffsetTolNr + iBeginSection + 4] + sCS + sOffset + sFS; // K0009

						}
					}
					// scrap criterions
					else
					{
						DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[i * cOffsetTolNr + iBeginSection + 4] + sCS + sValue + sFS; // K0009
					}
				}
				// Strokes
				else
				{
					if (sLogic == "Normal")
					{
						DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[i * cOffsetTolNr + iBeginSection + 5] + sCS + sOffset + sFS; // K0009
					}
					else
					{
						DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[i * cOffsetTolNr + iBeginSection + 5] + sCS + sValue + sFS; // K0009
					}
				}

			}

			for (int i = 0; i < iNumberPressOpRelObs; i++)
			{
				string strType = TokenList[i * cOffsetOberserverNr + iBeginSection_Obs];
				if (strType == "PressOperationRelated")
				{
					string strValue = TokenList[i * cOffsetOberserverNr + iBeginSection_Obs + 3];      //values for relevance
					iQuality = GetQualityValue(strValue);
					DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[i * cOffsetOberserverNr + iBeginSection_Obs + 4] + sCS + iQuality + sCS + sOffset + sFS;

				}
			}


			// End of Measurement
			DFX_Line[iIndex] = DFX_Line[iIndex] + "\r\n";

			// Whole_Part or Single Part? Set iIndex = 0 at call of Subroutine Generate_DFX_File
			DFX_Line[iIndex] = DFX_Line[iIndex] + sField + "1" + " " + TokenList[10];
		}



		/// <summary>
		/// Generates the DFX file obs.
		/// </summary>
		/// <param name="DFX_Line">The DFX_ line.</param>
		/// <param name="iIndex">The index.</param>
		/// <param name="TokenList">The token list.</param>
		private static void Generate_DFX_File_Obs(ref string[] DFX_Line, int iIndex, string[] TokenList)
		{
			string sFixedSubdimension = "0";
			string sFS, sCS;
			int iOffset, iPrecision;
			string sOffset, sPrecision;
			sFS = ((char)15).ToString();
			sCS = ((char)20).ToString();
			iOffset = 0;
			iPrecision = 1000;
			sOffset = iOffset.ToString();
			sPrecision = iPrecision.ToString();
										
			// date and time
			TokenList[5] = TokenList[5].Replace('T', '/');
			int iIndex2 = TokenList[5].IndexOf('.');
			if (iIndex2 > -1)
			{
				TokenList[5] = TokenList[5].Remove(iIndex2);
			}
			for (int i = 0; i < iNumberWorkpieceRelObs; i++)
			{
				string strValue = TokenList[i * cOffsetOberserverNr + iBeginSection_Obs + 3];
				int iQuality = GetQualityValue(strValue);														// get quality- result
				string strType = TokenList[i * cOffsetOberserverNr + iBeginSection_Obs];
				if (strType == "WorkPieceRelated")
				{
					if (i == 0)
					{
						// result of observation -> relevant or not relevant
						string sOkStatus;
						if (TokenList[2] == "IsOk")
							sOkStatus = "0";
						else
							sOkStatus = "1";
						DFX_Line[iIndex] = sPrecision + sCS + sOkStatus + sCS + sFixedSubdimension + sCS;

						// time stamp field
						DFX_Line[iIndex] = DFX_Line[iIndex] + sOffset + sCS + TokenList[5] + sFS; // K0003, Observer Beginn
						DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[i * cOffsetOberserverNr + iBeginSection_Obs + 4] + sCS + iQuality + sCS + sOffset + sFS; // K0005
					}
					else
					{
						DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[i * cOffsetOberserverNr + iBeginSection_Obs + 4] + sCS + iQuality + sCS + sOffset + sFS; // K0005
					}
				}
			}

			for (int i = 0; i < iNumberTimeRelObs; i++)
			{
				string strValue = TokenList[i * cOffsetOberserverNr + iBeginSection_Obs + 3];
				int iQuality = GetQualityValue(strValue);														// get quality- result
				string strType = TokenList[i * cOffsetOberserverNr + iBeginSection_Obs];
				if (strType == "TimeRelated")
				{
					if (i == 0)
					{
						// result of observation -> relevant or not relevant
						string sOkStatus;
						if (TokenList[2] == "IsOk")
							sOkStatus = "0";
						else
							sOkStatus = "1";
						DFX_Line[iIndex] = sPrecision + sCS + sOkStatus + sCS + sFixedSubdimension + sCS;

						// time stamp field
						DFX_Line[iIndex] = DFX_Line[iIndex] + sOffset + sCS + TokenList[5] + sFS; // K0003, Observer Beginn
						DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[i * cOffsetOberserverNr + iBeginSection_Obs + 4] + sCS + iQuality + sCS + sOffset + sFS; // K0005
					}
					else
					{
						DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[i * cOffsetOberserverNr + iBeginSection_Obs + 4] + sCS + iQuality + sCS + sOffset + sFS; // K0005
					}
				}
			}
		}




		/// <summary>
		/// Writes the DFD file.
		/// </summary>
		/// <param name="DFD_File">The DFD_ file.</param>
		/// <param name="sPathOutput">The s path output.</param>
		private static void Write_DFD_File(List<string> DFD_File, string sPathOutput)
		{
			int iCounterpath = FileToolkit.ReadCountFile(Path.Combine(sPathOutput, "CountDFX.DAT"));
			iCounterpath = iCounterpath + 1;
			int iWrite = 0;						//0=write  1=nowrite
			// check whether we make export of choice haeufigster wert = true or not
			if (iIncMode == 1)
			{
				if (File.Exists(Path.Combine(sPathOutput, "CurrentValidDFD.DAT")))
				{
					string sChecksum_old = GetChecksum(Path.Combine(sPathOutput, "CurrentValidDFD.DAT"));
					FileToolkit.WriteTextFile(DFD_File.ToArray(), Path.Combine(sPathOutput, "Dummy_DFD.DFD"));
					string sChecksum_new = GetChecksum(Path.Combine(sPathOutput, "Dummy_DFD.DFD"));
					FileToolkit.DeleteFile(Path.Combine(sPathOutput, "Dummy_DFD.DFD"));
					if (sChecksum_old == sChecksum_new)
					{
						iWrite = 1;
					}
				}
			}
			if (iWrite == 0)
			{
				FileToolkit.WriteTextFile(DFD_File.ToArray(), Path.Combine(sPathOutput, sPrefix + iCounterpath.ToString("D8") + ".DFD"));
				FileToolkit.WriteCountFile(iCounterpath.ToString(), Path.Combine(sPathOutput, "CountDFD.DAT"));
				FileToolkit.WriteTextFile(DFD_File.ToArray(), Path.Combine(sPathOutput, "CurrentValidDFD.DAT"));
			}

		}

		/// <summary>
		/// Saves the DFX file.
		/// </summary>
		/// <param name="DFX_File">The DFX_ file.</param>
		/// <param name="sPathOutput">The s path output.</param>
		private static void Save_DFX_File(string[] DFX_File, string sPathOutput)
		{
			int iCounterpath = FileToolkit.ReadCountFile(Path.Combine(sPathOutput, "CountDFX.DAT"));
			iCounterpath = iCounterpath + 1;


			FileToolkit.WriteTextFile(DFX_File, Path.Combine(sPathOutput, sPrefix + iCounterpath.ToString("D8") + ".DFX"));
			FileToolkit.WriteCountFile(iCounterpath.ToString(), Path.Combine(sPathOutput, "CountDFX.DAT"));
		}

		/// <summary>
		/// Saves the DFX file append.
		/// </summary>
		/// <param name="DFX_File">The DFX_ file.</param>
		/// <param name="sPathOutput">The s path output.</param>
		private static void Save_DFX_File_Append(string[] DFX_File, string sPathOutput)
		{
			int iCounterpath;
			int iNumberRows = 0;
			string[] DFX_EmptyLine;
			string[] DFX_File1;
			
			DFX_EmptyLine = new string[iMaxMeasurements];

			// CountDFX read aus Ordner
			iCounterpath = FileToolkit.ReadCountFile(Path.Combine(sPathOutput, "CountDFX.DAT"));
			// da wir ja nicht wissen wie viel Zeilen wir haben ...
			DFX_File1 = FileToolkit.ReadTextFile(Path.Combine(sPathOutput, sPrefix + iCounterpath.ToString("D8") + ".DFX"));
			// Falls nicht schon rausgefiltert, von hier die Zeilenanzahl bekommen = #NewTokenList
			foreach (var t in DFX_File1)
			{
				if (!String.IsNullOrEmpty(t))
				{
					DFX_EmptyLine[iNumberRows] = t;
					iNumberRows++;
				}
			}

			for (int i = 0; i < iMaxMeasurements - 1; i++)
			{
				if (!String.IsNullOrEmpty(DFX_File[i]))
				{
					DFX_EmptyLine[iNumberRows] = DFX_File[i];
					iNumberRows++;
				}
				else
					i = iMaxMeasurements;
			}
			FileToolkit.DeleteFile(Path.Combine(sPathOutput, sPrefix + iCounterpath.ToString("D8") + ".DFX"));
			DFX_File = DFX_EmptyLine.ToArray();
			FileToolkit.WriteTextFile(DFX_File, Path.Combine(sPathOutput, sPrefix + iCounterpath.ToString("D8") + ".DFX"));
			FileToolkit.WriteCountFile(iCounterpath.ToString(), Path.Combine(sPathOutput, "CountDFX.DAT"));
		}

		/// <summary>
		/// Saves the DFX file append_1.
		/// </summary>
		/// <param name="DFX_File">The DFX_ file.</param>
		/// <param name="sPathOutput">The s path output.</param>
		private static void Save_DFX_File_Append_1(string[] DFX_File, string sPathOutput)
		{
			int iCounterpath;
			int iNumberRows = 0;

			string[] DFX_File1;
			string[] DFX_File2;



			// Hier den Wert anpassen
			iCounterpath = FileToolkit.ReadCountFile(Path.Combine(sPathOutput, "CountDFX.DAT"));
			
			DFX_File1 = FileToolkit.ReadTextFile(Path.Combine(sPathOutput, sPrefix + iCounterpath.ToString("D8") + ".DFX"));
			// Falls nicht schon rausgefiltert, von hier die Zeilenanzahl bekommen
			DFX_File2 = new string[DFX_File1.GetLength(0) + 1];

			foreach (var t in DFX_File1)
			{
				if (!String.IsNullOrEmpty(t))
				{
					DFX_File2[iNumberRows] = t;
					iNumberRows++;
				}
			}
			DFX_File2[iNumberRows] = DFX_File[0];
			DFX_File2.ToArray();
			FileToolkit.WriteTextFile(DFX_File2, Path.Combine(sPathOutput, sPrefix + iCounterpath.ToString("D8") + ".DFX"));
			FileToolkit.WriteCountFile(iCounterpath.ToString(), Path.Combine(sPathOutput, "CountDFX.DAT"));
		}

		/// <summary>
		/// Saves the DFX file append_ obs.
		/// </summary>
		/// <param name="DFX_File">The DFX_ file.</param>
		/// <param name="sPathOutput">The s path output.</param>
		private static void Save_DFX_File_Append_Obs(string[] DFX_File, string sPathOutput)
		{
			int iCounterpath;
			int iNumberRows = 0;

			string[] DFX_File1;
			string[] DFX_File2;



			// Hier den Wert anpassen
			iCounterpath = FileToolkit.ReadCountFile(Path.Combine(sPathOutput, "CountDFX.DAT"));

			DFX_File1 = FileToolkit.ReadTextFile(Path.Combine(sPathOutput, sPrefix + iCounterpath.ToString("D8") + ".DFX"));
			// Falls nicht schon rausgefiltert, von hier die Zeilenanzahl bekommen
			DFX_File2 = new string[DFX_File1.GetLength(0) + 1];

			foreach (var t in DFX_File1)
			{
				if (!String.IsNullOrEmpty(t))
				{
					DFX_File2[iNumberRows] = t;
					iNumberRows++;
				}
			}
			DFX_File2[iNumberRows] = DFX_File[0];
			DFX_File2.ToArray();
			FileToolkit.WriteTextFile(DFX_File2, Path.Combine(sPathOutput, sPrefix + iCounterpath.ToString("D8") + ".DFX"));
			FileToolkit.WriteCountFile(iCounterpath.ToString(), Path.Combine(sPathOutput, "CountDFX.DAT"));
		}

		/// <summary>
		/// Gets the N umber pressResults.
		/// </summary>
		/// <param name="sPathOutput">The s path output.</param>
		/// <returns></returns>
		private static int GetNumberPressResults(string sPathOutput)
		{
			int iCounterpath;
			int iNumberRows = 0;
			string[] DFX_File1;

			iCounterpath = FileToolkit.ReadCountFile(Path.Combine(sPathOutput, "CountDFX.DAT"));

			DFX_File1 = FileToolkit.ReadTextFile(Path.Combine(sPathOutput, sPrefix + iCounterpath.ToString("D8") + ".DFX"));

			foreach (var t in DFX_File1)
			{
				if (!String.IsNullOrEmpty(t))
				{
					iNumberRows++;
				}
			}

			return iNumberRows / 2;	// two lines for one measurement
		}

		/// <summary>
		/// Gets the number further results.
		/// </summary>
		/// <param name="sPathOutput">The s path output.</param>
		/// <returns></returns>
		private static int GetNumberFurtherResults(string sPathOutput)
		{
			int iCounterpath;
			int iLine = 0;
			string[] DFX_File1;

			iCounterpath = FileToolkit.ReadCountFile(Path.Combine(sPathOutput, "CountDFX.DAT"));

			DFX_File1 = FileToolkit.ReadTextFile(Path.Combine(sPathOutput, sPrefix + iCounterpath.ToString("D8") + ".DFX"));

			foreach (var t in DFX_File1)
			{
				iLine++;
			}

			return iLine;
		}

		/// <summary>
		/// Gets the quality value.
		/// </summary>
		/// <param name="strValue">The string value.</param>
		/// <returns></returns>
		private static int GetQualityValue(string strValue)
		{
			int iObsQuality = -1;

			switch (strValue)
			{
				case "IsOk":
					iObsQuality = 0;
					break;
				case "IsNotOk":
					iObsQuality = 1;
					break;
				case "IsNotAvailable":
					iObsQuality = 2;
					break;
				default:
					break;
			}
			return iObsQuality;
		}
		#endregion static methods
	}
}
