/*
 * Turns a semicolon-separated result file into numbered pairs of descriptor (.DFD) and data (.DFX)
 * text files. Write_DFX_File reads every line: a "PressResult" line gets a descriptor built from a
 * template plus tolerance and press-operation observer blocks, and one data entry; any other line
 * goes through the further-results path into an Obs_WorkpieceRelated or Obs_TimeRelated directory.
 * Static fields carry the section offsets and the tolerance and observer counts from the
 * Generate_DFD methods to the Generate_DFX methods and to Write_DFX_File, so for each line the
 * descriptor must be generated before its data entry. Each output directory keeps counter files. A
 * new pair is started when the descriptor differs from CurrentValidDFD.DAT or the current data
 * file holds iMaxMeasurements results; otherwise the entry is appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using System.IO;
using System.Security.Cryptography;





namespace EvmeVan.Utilities
{
    /// <summary>
    /// Every working member is static, so all calls share the same counts, offsets and border
    /// values, and whatever one conversion leaves in them is still there for the next.
    /// </summary>
    public class QDASToolkit_V1_0 {

        /// <summary>
        /// Number of leading tolerance slots with a recognised type, set by Generate_DFD_File (12
        /// when every slot is recognised); Generate_DFX_File writes exactly this many tolerance
        /// values.
        /// </summary>
        private static int iNumberTolerances = 0;
        /// <summary>
        /// Count of PressOperationRelated observers, reset and recounted by both DFD generators;
        /// Generate_DFX_File writes values for this many observer slots.
        /// </summary>
        private static int iNumberPressOpRelObs = 0;
        /// <summary>
        /// Set only by Generate_DFD_File_Obs; Write_DFX_File reads this count and iNumberTimeRelObs
        /// to pick the output directory, and Generate_DFX_File_Obs loops over them.
        /// </summary>
        private static int iNumberWorkpieceRelObs = 0;
        private static int iNumberTimeRelObs = 0;

        /// <summary>
        /// One row per tolerance slot (12) with four borders. Force slots store bottom, top, left,
        /// right and stroke slots store left, right, bottom, top, so CheckCriteria compares columns
        /// in the same order SaveBorderValuesTol filled them.
        /// </summary>
        private static double[,] ArrValuesBorder = new double [12,4];
        
        /// <summary>
        /// Prefix of the numbered output files, e.g. counter 5 formatted "D8" gives
        /// QSSTAT_00000005.DFD and QSSTAT_00000005.DFX.
        /// </summary>
        private static string sPrefix = "QSSTAT_";
        /// <summary>
        /// Template for press-result descriptors, joined to the master directory passed into
        /// Write_DFX_File.
        /// </summary>
        private static string sNameMasterDFDFile = "DFD_Vorlage.ini";
        /// <summary>
        /// Generate_DFD_File_Obs chooses between this template and the next one from the type of
        /// the first observer slot.
        /// </summary>
        private static string sNameMasterDFDFile_WorkpieceRelObs = "DFD_Vorlage_WorkpieceRelObs.ini";
        private static string sNameMasterDFDFile_TimeRelObs = "DFD_Vorlage_TimeRelObs.ini";
        /// <summary>
        /// Assigned for each press result from token 7 when iModeSubdir is 0 and from token 6
        /// otherwise.
        /// </summary>
        private static string sDSName_Old = "";

        private ILog Logger { get; set; }

        /// <summary>
        /// Sets the limit of results per data file. Set it before Write_DFX_File: with the default
        /// 0 the check "count &lt; iMaxMeasurements" is never true, so every matching result after
        /// the first starts a new pair of files instead of being appended.
        /// </summary>
        public static int number
        {
            set
            {
                iMaxMeasurements = value;
            }

            get
            {
                return iMaxMeasurements;
            }
        }

        static private int iMaxMeasurements = 0;
        /// <summary>
        /// 0 selects the layout base\token4\Achse-&lt;press&gt;\token7; any other value selects
        /// base\token4\token7\Achse-&lt;press&gt;.
        /// </summary>
        static private int iModeSubdir = 0;
        /// <summary>
        /// Only the value 1 turns on the checksum comparison in Write_DFD_File that skips writing
        /// an unchanged descriptor.
        /// </summary>
        static private int iIncMode = 0;

        public static int StructureSubdir {

            set
            {
                iModeSubdir = value;
            }
            get
            {
                return iModeSubdir;
            }

        }

        public static int IncrementMode
        {
            set
            {
                iIncMode = value;
            }
            get
            {
                return iIncMode;
            }

        }

        /// <summary>
        /// Entry point. Each input line is split on ';' and handled by one of two branches; both
        /// advance i, so each line is processed once, and the input file is deleted only after the
        /// loop finishes. An exception thrown part way, e.g. from Convert.ToInt32 on a non-numeric
        /// token, leaves the input file in place.
        /// </summary>
        public static void Write_DFX_File (String XSLT_Output_Filename, String sPathMasterDFDFile, String sPathOutputDFDFileBase)
        {
            int i = 0;
            int j = 0;
            string[] DFXResult;
            string[] ArrStringDFX = new string[iMaxMeasurements];
            string[] ArrStringDFX_Obs = new string[iMaxMeasurements];
            List<string> ArrListDFD = new List<string>();
            List<string> ArrListDFD_Obs = new List<string>();
            String sPathOutputFileBase = "";
            int iNumberOfMeasurementResults;
            int iNumberofFurtherResults;
            string oPressID;
            string sPathOutput="";
            string sPathMasterDFDFile_Obs="";

            // Every element of DFXResult is one record; token 1 selects the branch.
            DFXResult = FileToolkit.ReadTextFile(XSLT_Output_Filename);

            while (i < DFXResult.GetLength(0))
            {
                string[] TokenList;
                TokenList = StringTokenizer.TokenizeString(DFXResult[i], new char[] { ';' } );
                
                // Press-result record: token 4 and token 7 name directories, token 6 is the press
                // number.
                if (TokenList[1] == "PressResult")
                {

                    int iPressID;

                    // Parsing and reformatting normalises the number, e.g. "007" becomes "7", so
                    // the directory is Achse-7 whatever the padding in the input.
                    iPressID = Convert.ToInt32(TokenList[6]);

                    oPressID = iPressID.ToString();
                    // Mode subdirectory equal to "0" - cycle-specific base directoy
                    if (iModeSubdir == 0)
                    {
                        sPathOutputFileBase = sPathOutputDFDFileBase + "\\" + TokenList[4] + "\\Achse-" + oPressID + "\\" + TokenList[7];

                    }
                    // Mode subdirectory not equal to "0" - cycle-specific buttom-level directoy
                    else
                    {
                        sPathOutputFileBase = sPathOutputDFDFileBase + "\\" + TokenList[4] + "\\" + TokenList[7] + "\\Achse-" + oPressID ;
                     }
                
                    // File.Exists is false for a directory path, so CreateDirectory is reached
                    // every time; it does nothing when the directory already exists and creates
                    // any missing parents.
                    if (!File.Exists(sPathOutputFileBase))
                    {
                        Directory.CreateDirectory(String.Format("{0}", sPathOutputFileBase));
                    }

                    // Mode subdirectory equal to "0" - cycle-specific base directoy
                    if (iModeSubdir == 0)
                    {
                        sDSName_Old = TokenList[7];

                    }
                    // Mode subdirectory not equal to "0" - cycle-specific buttom-level directoy
                    else
                    {
                        sDSName_Old = TokenList[6];

                     }
                    string sPathMasterDFDFile_1 = sPathMasterDFDFile + "\\" + sNameMasterDFDFile ;
                    // Must run before Generate_DFX_File because it sets iBeginSection,
                    // iNumberTolerances and iNumberPressOpRelObs, which the data entry is built
                    // from.
                    Generate_DFD_File(ref ArrListDFD, sPathMasterDFDFile_1, "", TokenList);
                    // A fresh one-slot array each time; Generate_DFX_File writes the entry into
                    // slot 0, and the append methods use only DFX_File[0].
                    ArrStringDFX = new String[1];
                    Generate_DFX_File(ref ArrStringDFX, 0, TokenList);

                    //Dump Text File
                    int iNumberDFDFilesEqual;

                    // The first input line always starts a new pair, with no checksum or result
                    // count checked.
                    if (i == 0)
                    {
                        Write_DFD_File(ArrListDFD, sPathOutputFileBase);
                        Save_DFX_File(ArrStringDFX, sPathOutputFileBase);

                    }
                    else
                    {
                        // Check wether new CurrentValidChecksum=No for compaibility to measurement cycle
                        iNumberDFDFilesEqual = Check_Write_DFD_File(ArrListDFD, sPathOutputFileBase);


                        // The characteristics changed, or there is no current descriptor yet, so
                        // the entry cannot be appended to the old data file.
                        if (iNumberDFDFilesEqual == 0)
                        {
                            Write_DFD_File(ArrListDFD, sPathOutputFileBase);
                            Save_DFX_File(ArrStringDFX, sPathOutputFileBase);
                        }
                        else
                        {
                            // Counts the results already in the current data file; each press
                            // entry takes two lines because Generate_DFX_File puts a CRLF before
                            // its K0014 line.
                            iNumberOfMeasurementResults = GetNumberPressResults(sPathOutputFileBase);

                            // Example with iMaxMeasurements 100: at 99 stored results the entry is
                            // appended; at 100 a new pair is started.
                            if (iNumberOfMeasurementResults < iMaxMeasurements)
                            {
                                Save_DFX_File_Append_1(ArrStringDFX, sPathOutputFileBase);
                            }
                            else
                            {
                                // The data file is full. With iIncMode 1 the descriptor is
                                // unchanged here, so Write_DFD_File finds the same checksum and
                                // writes no new .DFD; only a new .DFX number is used. With other
                                // modes a copy of the descriptor is written under the new number.
                                Write_DFD_File(ArrListDFD, sPathOutputFileBase);
                                Save_DFX_File(ArrStringDFX, sPathOutputFileBase);
                            }
                        }
                    }
                    i++;
                }
                else
                    {
                        
                        sPathMasterDFDFile_Obs = sPathMasterDFDFile;
                        // Builds the further-results descriptor and sets iNumberWorkpieceRelObs
                        // and iNumberTimeRelObs, which the directory choice below depends on.
                        CreateFurtherResultExport(ref ArrListDFD_Obs, sPathOutputDFDFileBase, sPathMasterDFDFile_Obs, TokenList);

                        // If both counts are positive, the time-related directory wins because it
                        // is assigned last. If neither is, sPathOutput keeps the value it had from
                        // an earlier line.
                        if (iNumberWorkpieceRelObs > 0)
                        {
                            sPathOutput = sPathOutputDFDFileBase + "\\Obs_WorkpieceRelated";
                        }
                        if (iNumberTimeRelObs > 0)
                        {
                            sPathOutput = sPathOutputDFDFileBase + "\\Obs_TimeRelated";
                        }


                        if (!File.Exists(sPathOutput))
                        {
                            Directory.CreateDirectory(String.Format("{0}", sPathOutput));
                        }
                        ArrStringDFX_Obs = new String[1];
                        // j is never changed, so the entry always goes into slot 0 of the one-slot
                        // array.
                        Generate_DFX_File_Obs(ref ArrStringDFX_Obs, j, TokenList);
                        //Dump Text File

                        // Check wether new CurrentValidChecksum=No for compaibility to measurement cycle
                        int iNumberDFDFilesEqual_Obs = Check_Write_DFD_File(ArrListDFD_Obs, sPathOutput);

                        if (iNumberDFDFilesEqual_Obs == 0)
                        {
                            Write_DFD_File(ArrListDFD_Obs, sPathOutput);
                            Save_DFX_File(ArrStringDFX_Obs, sPathOutput);

                        }
                        else
                        {
                            // Further-results entries are single lines, so this count is not
                            // halved as it is for press results.
                            iNumberofFurtherResults = GetNumberFurtherResults(sPathOutput);

                        if (iNumberofFurtherResults < iMaxMeasurements)
                            {
                                Save_DFX_File_Append_Obs(ArrStringDFX_Obs, sPathOutput);
                            }
                            else
                            {
                                Write_DFD_File(ArrListDFD_Obs, sPathOutput);
                                Save_DFX_File(ArrStringDFX_Obs, sPathOutput);
                            }
                        }

                        i++;
                     }

            }

           // Reached only after every line has been handled.
           FileToolkit.DeleteFile(XSLT_Output_Filename);
        }

        // Create Further Results Export
        private static int CreateFurtherResultExport(ref List<string> DFD_Line_Obs, string sPathOutputFileBase, string sPathMasterDFDFile_Obs, string[] TokenList)
       {
            Generate_DFD_File_Obs(ref DFD_Line_Obs, sPathMasterDFDFile_Obs, TokenList);
            return 0;
        }

        // PRIVATE METHODS //

        static private int WriteForceTolerance(ref List<string> DFD_Line, string[] TokenList, int k, int iCriterionNr)
        {
            iCriterionNr++;
            string convintiCriterionNr = iCriterionNr.ToString();

            DFD_Line.Add("K2001/" + convintiCriterionNr + " " + convintiCriterionNr);
            int iTol = Convert.ToInt32(TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolID]);
            // Turns the tolerance ID into a 1-based label, e.g. ID 1003 gives 1003 - 1000 + 1 = 4
            // and the name "Tol.4".
            iTol = iTol - 1000 + 1;
            DFD_Line.Add("K2002/" + convintiCriterionNr + " Tol." + iTol.ToString());
            DFD_Line.Add("K2004/" + convintiCriterionNr + " 0");
            DFD_Line.Add("K2005/" + convintiCriterionNr + " 3");
            DFD_Line.Add("K2007/" + convintiCriterionNr + " 0");
            DFD_Line.Add("K2022/" + convintiCriterionNr + " 3");
            // For force tolerances bottom and top go to K2110/K2111 and left and right to
            // K2800/K2810; WriteStrokeTolerance swaps these pairs.
            DFD_Line.Add("K2110/" + convintiCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolBottom]);
            DFD_Line.Add("K2111/" + convintiCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolTop]);
            DFD_Line.Add("K2120/" + convintiCriterionNr + " 1");
            DFD_Line.Add("K2121/" + convintiCriterionNr + " 1");
            DFD_Line.Add("K2142/" + convintiCriterionNr + " N");
            DFD_Line.Add("K2800/" + convintiCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolLeft]);
            DFD_Line.Add("K2810/" + convintiCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolRight]);
            DFD_Line.Add("K2820/" + convintiCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolRelevance]);
            DFD_Line.Add("K2830/" + convintiCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolLogic]);
            DFD_Line.Add("K2840/" + convintiCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolTyp]);
            DFD_Line.Add("K2850/" + convintiCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolID]);
            // The blank line ends the block; Generate_DFD_File relies on it to separate
            // consecutive tolerance blocks.
            DFD_Line.Add("");
            return 0;
        }

        /// <summary>
        /// Same layout as WriteForceTolerance, but IDs are offset by 2000 (ID 2001 gives "STol.2"),
        /// left and right fill K2110/K2111, bottom and top fill K2800/K2810, and K2142 is "s"
        /// instead of "N".
        /// </summary>
        static private int WriteStrokeTolerance(ref List<string> DFD_Line, string[] TokenList, int k, int iCriterionNr)
        {
            iCriterionNr++;
            string convintiCriterionNr = iCriterionNr.ToString();

            DFD_Line.Add("K2001/" + convintiCriterionNr + " " + convintiCriterionNr);
            int iTol = Convert.ToInt32(TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolID]);
            iTol = iTol - 2000 + 1;
            DFD_Line.Add("K2002/" + convintiCriterionNr + " STol." + iTol.ToString());
            DFD_Line.Add("K2004/" + convintiCriterionNr + " 0");
            DFD_Line.Add("K2005/" + convintiCriterionNr + " 3");
            DFD_Line.Add("K2007/" + convintiCriterionNr + " 0");
            DFD_Line.Add("K2022/" + convintiCriterionNr + " 3");
            DFD_Line.Add("K2110/" + convintiCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolLeft]);
            DFD_Line.Add("K2111/" + convintiCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolRight]);
            DFD_Line.Add("K2120/" + convintiCriterionNr + " 1");
            DFD_Line.Add("K2121/" + convintiCriterionNr + " 1");
            DFD_Line.Add("K2142/" + convintiCriterionNr + " s");
            DFD_Line.Add("K2800/" + convintiCriterionNr + " " +  TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolBottom]);
            DFD_Line.Add("K2810/" + convintiCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolTop]);
            DFD_Line.Add("K2820/" + convintiCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolRelevance]);
            DFD_Line.Add("K2830/" + convintiCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolLogic]);
            DFD_Line.Add("K2840/" + convintiCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolTyp]);
            DFD_Line.Add("K2850/" + convintiCriterionNr + " " + TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolID]);
            DFD_Line.Add("");
            return 0;
        }

        /// <summary>
        /// Returns true when the number of leading recognised tolerance slots differs from
        /// iNumberTol_Old, or when a border stored by SaveBorderValuesTol differs from the matching
        /// token of TokenLine. An old count of 0 returns false before anything is read.
        /// </summary>
        static private bool CheckCriteria (int iNumberTol_Old, string[] TokenLine)
        {
            int iNumberTol;
            bool iValChange = false;
            string sValTol;

            // Check number of tolerance settings in current pressing result
            iNumberTol = 0;

            if (iNumberTol_Old == 0)
            {
                return false;
            }
            
            // Finds the first slot whose type is neither tolerance kind and takes its index as the
            // count; setting k to cMaxTolerances ends the loop. If all 12 slots are recognised,
            // iNumberTol stays 0.
            for (int k = 0; k < cMaxTolerances; k++)
            {
                // string value of human readable tolerance type
                sValTol = TokenLine[k * cOffsetTolNr + iBeginSection + cBaseTolTyp];

                // Uses the non-short-circuit '&', so both comparisons always run; on booleans the
                // result is the same as '&&'.
                if ((sValTol != "ForceTolerance") & (sValTol != "StrokeTolerance"))
                {
                    iNumberTol = k;
                    k = cMaxTolerances;

                }
            }

            if (iNumberTol_Old != iNumberTol)
            {
                return true; 
            }

            // Check values of tolerance settings in current pressing result
            for (int k = 0; k < cMaxTolerances; k++)
            {
                // string value of human readable tolerance type
                sValTol = TokenLine[k * cOffsetTolNr + iBeginSection + cBaseTolTyp];

                if (sValTol == "ForceTolerance")
                {
                    if (ArrValuesBorder[k, 0] != Convert.ToDouble(TokenLine[k * cOffsetTolNr + iBeginSection + cBaseTolBottom]))
                    {
                        // Setting k to 12 stops the loop. The later checks in this branch test
                        // !iValChange first, so the now out-of-range row 12 of ArrValuesBorder is
                        // never indexed.
                        k = cMaxTolerances;
                        iValChange = true; 
                    }
                    if (!iValChange && ArrValuesBorder[k, 1] != Convert.ToDouble(TokenLine[k * cOffsetTolNr + iBeginSection + cBaseTolTop]))
                    {
                        k = cMaxTolerances;
                        iValChange = true;
                    }
                    if (!iValChange && ArrValuesBorder[k, 2] != Convert.ToDouble(TokenLine[k * cOffsetTolNr + iBeginSection + cBaseTolLeft]))
                    {
                        k = cMaxTolerances;
                        iValChange = true;
                    }
                    if (!iValChange && ArrValuesBorder[k, 3] != Convert.ToDouble(TokenLine[k * cOffsetTolNr + iBeginSection + cBaseTolRight]))
                    {
                        k = cMaxTolerances;
                        iValChange = true;
                    }
                }
                else if (sValTol == "StrokeTolerance")
                {
                    if (ArrValuesBorder[k, 0] != Convert.ToDouble(TokenLine[k * cOffsetTolNr + iBeginSection + cBaseTolLeft]))
                    {
                        k = cMaxTolerances;
                        iValChange = true;
                    }
                    if (!iValChange && ArrValuesBorder[k, 1] != Convert.ToDouble(TokenLine[k * cOffsetTolNr + iBeginSection + cBaseTolRight]))
                    {
                        k = cMaxTolerances;
                        iValChange = true;
                    }
                    if (!iValChange && ArrValuesBorder[k, 2] != Convert.ToDouble(TokenLine[k * cOffsetTolNr + iBeginSection + cBaseTolBottom]))
                    {
                        k = cMaxTolerances;
                        iValChange = true;
                    }
                    if (!iValChange && ArrValuesBorder[k, 3] != Convert.ToDouble(TokenLine[k * cOffsetTolNr + iBeginSection + cBaseTolTop]))
                    {
                        k = cMaxTolerances;
                        iValChange = true;
                    }
                }
                else
                {
                    // The first unrecognised slot ends the scan; no change was found before it, so
                    // the result is false.
                    iNumberTol = k;
                    k = cMaxTolerances;
                    iValChange = false;
                }
            }

            return iValChange;
        }

        static private void GetNumberFTolerances()
        {
        }

        static private void GetNumberSTolerances()
        {
        }
        

        /// <summary>
        /// Appends a criterion block for a PressOperationRelated observer. Its tokens start at
        /// iObserverNr*9 + iBeginSection_Obs, e.g. observer 2 with iBeginSection_Obs 56 starts at
        /// token 74. There is no trailing blank line; the callers add a blank line before each such
        /// block.
        /// </summary>
        static private void WriteObserver(ref List<string> DFD_Line, int iCriterionNr, int iObserverNr, string[] TokenList)
        {
            iCriterionNr++;
            string convintiCriterionNr = iCriterionNr.ToString();

            DFD_Line.Add("K2001/" + convintiCriterionNr + " " + convintiCriterionNr);
            DFD_Line.Add("K2002/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsName]);
            DFD_Line.Add("K2003/" + convintiCriterionNr + " PressOpRelated");
            DFD_Line.Add("K2004/" + convintiCriterionNr + " 0");
            DFD_Line.Add("K2005/" + convintiCriterionNr + " 3");
            DFD_Line.Add("K2007/" + convintiCriterionNr + " 0");
            DFD_Line.Add("K2022/" + convintiCriterionNr + " 3");
            DFD_Line.Add("K2110/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsMinValue]);
            DFD_Line.Add("K2111/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsMaxValue]);
            DFD_Line.Add("K2120/" + convintiCriterionNr + " 1");
            DFD_Line.Add("K2121/" + convintiCriterionNr + " 1");
            // The unit token is trimmed of surrounding whitespace before it is written.
            DFD_Line.Add("K2142/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsUnit].Trim());
            DFD_Line.Add("K2800/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsID]);
        }

        /// <summary>
        /// Same block as WriteObserver, except that K2003 takes the slot's type token (offset 0)
        /// instead of a fixed text.
        /// </summary>
        static private void WriteObs_WorkPieceRelated(ref List<string> DFD_Line, int iCriterionNr, int iObserverNr, string[] TokenList)
        {
            iCriterionNr++;
            string convintiCriterionNr = iCriterionNr.ToString();

            DFD_Line.Add("K2001/" + convintiCriterionNr + " " + convintiCriterionNr);
            DFD_Line.Add("K2002/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsName]);
            DFD_Line.Add("K2003/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsType]);
            DFD_Line.Add("K2004/" + convintiCriterionNr + " 0");
            DFD_Line.Add("K2005/" + convintiCriterionNr + " 3");
            DFD_Line.Add("K2007/" + convintiCriterionNr + " 0");
            DFD_Line.Add("K2022/" + convintiCriterionNr + " 3");
            DFD_Line.Add("K2110/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsMinValue]);
            DFD_Line.Add("K2111/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsMaxValue]);
            DFD_Line.Add("K2120/" + convintiCriterionNr + " 1");
            DFD_Line.Add("K2121/" + convintiCriterionNr + " 1");
            DFD_Line.Add("K2142/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsUnit].Trim());
            DFD_Line.Add("K2800/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsID]);
        }

        /// <summary>
        /// Identical in output to WriteObs_WorkPieceRelated; it is kept separate so the two kinds
        /// go through their own call in the generator.
        /// </summary>
        static private void WriteObs_TimeRelated(ref List<string> DFD_Line, int iCriterionNr, int iObserverNr, string[] TokenList)
        {
            iCriterionNr++;
            string convintiCriterionNr = iCriterionNr.ToString();

            DFD_Line.Add("K2001/" + convintiCriterionNr + " " + convintiCriterionNr);
            DFD_Line.Add("K2002/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsName]);
            DFD_Line.Add("K2003/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsType]);
            DFD_Line.Add("K2004/" + convintiCriterionNr + " 0");
            DFD_Line.Add("K2005/" + convintiCriterionNr + " 3");
            DFD_Line.Add("K2007/" + convintiCriterionNr + " 0");
            DFD_Line.Add("K2022/" + convintiCriterionNr + " 3");
            DFD_Line.Add("K2110/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsMinValue]);
            DFD_Line.Add("K2111/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsMaxValue]);
            DFD_Line.Add("K2120/" + convintiCriterionNr + " 1");
            DFD_Line.Add("K2121/" + convintiCriterionNr + " 1");
            DFD_Line.Add("K2142/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsUnit].Trim());
            DFD_Line.Add("K2800/" + convintiCriterionNr + " " + TokenList[iObserverNr * cOffsetOberserverNr + iBeginSection_Obs + cBaseObsID]);

        }

        /// <summary>
        /// Stores the four borders of each leading tolerance slot in ArrValuesBorder and stops at
        /// the first unrecognised type. It uses a local start of 20 instead of the static
        /// iBeginSection; Generate_DFD_File sets the static one to the same value.
        /// </summary>
        static private void SaveBorderValuesTol(string[] TokenList)
        {
            int iBeginSection = 20;
            string sValTol;

            for (int k = 0; k < cMaxTolerances; k++)
            {
                // string value of human readable tolerance type
                sValTol = TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolTyp];

                if (sValTol == "ForceTolerance")
                {
                    ArrValuesBorder[k, 0] = Convert.ToDouble(TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolBottom]);
                    ArrValuesBorder[k, 1] = Convert.ToDouble(TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolTop]);
                    ArrValuesBorder[k, 2] = Convert.ToDouble(TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolLeft]);
                    ArrValuesBorder[k, 3] = Convert.ToDouble(TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolRight]);

                }
                else if (sValTol == "StrokeTolerance")
                {
                    ArrValuesBorder[k, 0] = Convert.ToDouble(TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolLeft]);
                    ArrValuesBorder[k, 1] = Convert.ToDouble(TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolRight]);
                    ArrValuesBorder[k, 2] = Convert.ToDouble(TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolBottom]);
                    ArrValuesBorder[k, 3] = Convert.ToDouble(TokenList[k * cOffsetTolNr + iBeginSection + cBaseTolTop]);

                }
                else
                {
                    k = cMaxTolerances;
                }
            }

        }

        /// <summary>
        /// Hashes the file's bytes with SHA-256 and returns the 32-byte digest as 64 uppercase hex
        /// characters; BitConverter puts dashes between the bytes and the Replace removes them. The
        /// stream is closed by the using block.
        /// </summary>
        static string GetChecksum(string file)
        {
            using (FileStream fs = File.OpenRead(file))
            {
                SHA256Managed sha = new SHA256Managed();
                byte[] checksum = sha.ComputeHash(fs);
                return BitConverter.ToString(checksum)
                        .Replace("-", String.Empty);
            }
        }

        /// <summary>
        /// Counts the non-empty rows whose second character is '1', e.g. "K1001 x". The generators
        /// use this count as the number of rows after row 0 to rewrite, so the template must hold
        /// these rows at indices 1..N. A non-empty row of only one character makes Substring throw.
        /// </summary>
        static private int CalcNumberOf_K_Fields_1000(List<string> DFD_File)
        {
            int iNumberOf_K_Fields_1000 = 0;

            foreach (string sRow in DFD_File)
            {
                //only calculate in case of non-empty contents
                if (!String.IsNullOrEmpty(sRow))
                {
                    string sSubStr = sRow.Substring(1, 1);

                    // Is it a 1xxx field?
                    if (sSubStr == "1")
                    {
                        iNumberOf_K_Fields_1000++;
                    }
                }
            }
            return iNumberOf_K_Fields_1000;
        }

        /// <summary>
        /// Writes the candidate descriptor to a temporary Dummy_DFD.DFD with the same writer that
        /// produced CurrentValidDFD.DAT, hashes both and deletes the temporary file. Formatting
        /// differences therefore cannot cause a mismatch; only a change in content can.
        /// </summary>
        static private int Check_Write_DFD_File(List<string> DFD_File, String sPathOutput)
        {
            int iNumberDFDFilesEqual = 0;

            // File does not exist (first part of compare process of dfd file
            if (File.Exists(sPathOutput + "\\CurrentValidDFD.DAT"))
            {
                string sChecksum = GetChecksum(sPathOutput + "\\CurrentValidDFD.DAT");

                FileToolkit.WriteTextFile(DFD_File.ToArray(), sPathOutput + "\\Dummy_DFD.DFD");
                String sChecksumCur = GetChecksum(sPathOutput + "\\Dummy_DFD.DFD");

                FileToolkit.DeleteFile(sPathOutput + "\\Dummy_DFD.DFD");

                if (sChecksum == sChecksumCur)
                {
                    iNumberDFDFilesEqual = 1;
                }
            }
            return iNumberDFDFilesEqual;
        }
        
        /// <summary>
        /// Builds a press-result descriptor in DFD_File: loads the template without comment lines,
        /// fills placeholders in rows 1..N, appends tolerance and observer blocks, then puts the
        /// criterion count in row 0. It also sets the static section offsets and counts that
        /// Generate_DFX_File reads afterwards.
        /// </summary>
        static private void Generate_DFD_File(ref List<string> DFD_File, String sPathMasterDFDFile, String sPathOutputDFDFileBase, string[] TokenList)
        {

            int iPos;
            int iTokenPos;
            string[] ArrStringTokenized;
            string sStringPos;
            int iStringPos;
            int i;
            string sEntry;
            string sType;
            int iKS_Counter = 7;

            DFD_File.Clear();

            // Read Text File
            FileToolkit.ReadTextFile_WithoutCommentLines(ref DFD_File, sPathMasterDFDFile);

            //Parse DFD Template Data Blocks
            int iNumberKFields = CalcNumberOf_K_Fields_1000(DFD_File);
            // Three placeholders. "#n" is replaced by token n, e.g. "K1002 #4" becomes "K1002 "
            // followed by token 4. "$n" becomes token n plus one, so a token of "2" gives "3". A
            // line containing '!' is split on it and replaced by the piece at index token 6. A
            // marker at position 0 is ignored because the test is iPos > 0.
            for (i = 1; i <= iNumberKFields; i++)
            {
                // Indexed Value
                iPos = DFD_File[i].IndexOf('#');

                if (iPos > 0)
                {
                    // Get index value after # symbol
                    iTokenPos = Convert.ToInt32(DFD_File[i].Substring(iPos + 1));
                    // Just copy data to the left of the index symbol
                    DFD_File[i] = DFD_File[i].Remove(iPos);
                    // Append Token Value
                    DFD_File[i] = DFD_File[i] + TokenList[iTokenPos];

                }
                else
                {
                    // Acquires the value, then convert it to an int.
                    iPos = DFD_File[i].IndexOf('$');

                    if (iPos > 0)
                    {
                        // Get index value that is saved in the template
                        iTokenPos = Convert.ToInt32(DFD_File[i].Substring(iPos + 1));
                        // Just copy data to the left of the index symbol
                        DFD_File[i] = DFD_File[i].Remove(iPos);
                        // Get actual String Pos Value
                        sStringPos = TokenList[iTokenPos];
                        iStringPos = Convert.ToInt32(sStringPos) + 1;
                        // Append Token Value
                        DFD_File[i] = DFD_File[i] + iStringPos.ToString();
                    }

                }
                //  Tokenized element
                iPos = DFD_File[i].IndexOf('!');
                // Runs after the '#'/'$' substitution, so '!' choices can come from the template
                // text or from a substituted token.
                if (iPos > 0)
                {
                    ArrStringTokenized = StringTokenizer.TokenizeString(DFD_File[i], new char[] { '!' });
                    sEntry = TokenList[6];
                    iTokenPos = Convert.ToInt32(sEntry);
                    // Get the value at selected index
                    DFD_File[i] = ArrStringTokenized[iTokenPos];
                }
            }

            //Generate Results Export
            
            // Write additional K2001, K2002, K2110, K2111, K2120, K2121, K2800, K2810, K2820, K2830, K2840, K2850

            DFD_File.Add("");

            // Tolerances
            iKS_Counter = 7;
            // The tolerance section always starts at token 20. The defaults below hold when all 12
            // slots are recognised, e.g. observers then start at 20 + 12*12 = 164.
            iBeginSection = 20;
            iNumberTolerances = cMaxTolerances;
            iBeginSection_Obs = iBeginSection + (cMaxTolerances * cOffsetTolNr);

            // Criteria are numbered after 7, so the first tolerance block is 8. Slot i's type is
            // at token 20 + 12*i.
            for (i = 0; i < cMaxTolerances; i++)
            {
                // string value of human readable tolerance type
                sType = TokenList[i * cOffsetTolNr + iBeginSection];

                if (sType == "ForceTolerance")
                {
                    WriteForceTolerance(ref DFD_File, TokenList, i, iKS_Counter);
                    iKS_Counter++;
                }
                else if (sType == "StrokeTolerance")
                {
                    WriteStrokeTolerance(ref DFD_File, TokenList, i, iKS_Counter);
                    iKS_Counter++;
                }
                else
                {
                    iNumberTolerances = i;
                    // The first unrecognised slot ends the tolerance section and the observer
                    // section begins there, e.g. 3 tolerances give 20 + 3*12 = 56. Setting i to 12
                    // leaves the loop.
                    iBeginSection_Obs = iBeginSection + (i * 12);
                    i = cMaxTolerances;
                    
                }

            }


            // Observers

            int iObserver = 0;
            iNumberPressOpRelObs = 0;

            // Read once before the loop so that an empty first observer type skips the loop
            // entirely; the loop reads the same token again on entry.
            sType = TokenList[iObserver * 9 + iBeginSection_Obs];

            // Observer slots are 9 tokens wide. Workpiece and time-related slots are skipped but
            // still advance the index. An unrecognised type sets sType to empty, which ends the
            // loop, so TokenList must have such a terminating slot or the index runs past its end.
            while (!String.IsNullOrEmpty(sType))
            {
                // string value of human readable observer and oberservation type              
                sType = TokenList[iObserver * 9 + iBeginSection_Obs];

                switch (sType)
                {
                    case "WorkPieceRelated":
                        iObserver++;
                        break;

                    case "TimeRelated":
                        iObserver++;
                        break;

                    case "PressOperationRelated":

                        DFD_File.Add("");
                        WriteObserver(ref DFD_File, iKS_Counter, iObserver, TokenList);
                        iObserver++;
                        iKS_Counter++;
                        iNumberPressOpRelObs++;
                        break;

                    default:
                        sType = "";
                        break;
                }
            }

            // Overwrites the template's first row with the last criterion number, e.g. 3
            // tolerances and 2 press observers give 7 + 3 + 2 = 12 and "K0100 12".
            DFD_File[0] = "K0100 " + iKS_Counter;

        }

        /// <summary>
        /// Builds the further-results descriptor. Observers start directly at token 20 (there is no
        /// tolerance section), and the static iBeginSection_Obs is set to 20 for
        /// Generate_DFX_File_Obs. The template depends on the first slot's type, and criteria are
        /// numbered from 1.
        /// </summary>
        static private void Generate_DFD_File_Obs(ref List<string> DFD_File, String sPathMasterDFDFile, string[] TokenList)
        {

            int iPos;
            int iTokenPos;
            string[] ArrStringTokenized;
            string sStringPos;
            int i;
            int iKS_Counter = 0;
            string sType;
            string sMasterDFDFile = "";

            DFD_File.Clear();

            iBeginSection_Obs = 20;

            // add in further results file the results type "WorkpieceRelObs" or "TimeRelObs"
            sType = TokenList[0 * 9 + iBeginSection_Obs];

            // Only "WorkPieceRelated" and "TimeRelated" choose a template; any other first type
            // leaves sMasterDFDFile unset.
            switch (sType)
            {
                case "WorkPieceRelated":
                    sMasterDFDFile = Path.Combine(sPathMasterDFDFile, sNameMasterDFDFile_WorkpieceRelObs);
                    break;

                case "TimeRelated":
                    sMasterDFDFile = Path.Combine(sPathMasterDFDFile, sNameMasterDFDFile_TimeRelObs);
                    break;

                default:
                    break;
            }


            // Read Text File
            FileToolkit.ReadTextFile_WithoutCommentLines(ref DFD_File, sMasterDFDFile);

            //Parse DFD Template Data Blocks
            int iNumberKFields = CalcNumberOf_K_Fields_1000(DFD_File);
            for (i = 1; i <= iNumberKFields; i++)
            {
                // Indexed Value
                iPos = DFD_File[i].IndexOf('#');

                if (iPos > 0)
                {
                    // Get index value after # symbol
                    iTokenPos = Convert.ToInt32(DFD_File[i].Substring(iPos + 1));
                    // Just copy data to the left of the index symbol
                    DFD_File[i] = DFD_File[i].Remove(iPos);
                    // Append Token Value
                    DFD_File[i] = DFD_File[i] + TokenList[iTokenPos];

                }
                else
                {
                    // Unlike Generate_DFD_File, a '$' placeholder here becomes the literal "x" and
                    // its index is not read.
                    iPos = DFD_File[i].IndexOf('$');

                    if (iPos > 0)
                    {
                        // Just copy data to the left of the index symbol
                        DFD_File[i] = DFD_File[i].Remove(iPos);
                        // Append Token Value
                        DFD_File[i] = DFD_File[i] + "x";
                    }

                }
                //  Tokenized element
                iPos = DFD_File[i].IndexOf('!');
                if (iPos > 0)
                {
                    ArrStringTokenized = StringTokenizer.TokenizeString(DFD_File[i], new char[] { '!' });
                    sStringPos = TokenList[6];
                    iTokenPos = Convert.ToInt32(sStringPos);
                    // Get the value at selected index
                    DFD_File[i] = ArrStringTokenized[iTokenPos];
                }
            }

            //Generate Results Export


            int j1 = 0;
            // All three counts are reset before the scan, so Write_DFX_File and
            // Generate_DFX_File_Obs see the counts for this line only.
            iNumberPressOpRelObs = 0;
            iNumberWorkpieceRelObs = 0;
            iNumberTimeRelObs = 0;

            sType = TokenList[j1 * 9 + iBeginSection_Obs];

            // Loops over consecutive 9-token slots until an empty or unrecognised type. Each known
            // kind gets a block and its own counter, and only press-operation blocks are preceded
            // by a blank line.
            while (!String.IsNullOrEmpty(sType))
            {
                // string value of human readable observer and oberservation type              
                sType = TokenList[j1 * 9 + iBeginSection_Obs];

                switch (sType)
                {
                    case "PressOperationRelated":
                        DFD_File.Add("");
                        WriteObserver(ref DFD_File, iKS_Counter, j1, TokenList);
                        j1++;
                        iKS_Counter++;
                        iNumberPressOpRelObs++;
                        break;

                    case "WorkPieceRelated":
                        WriteObs_WorkPieceRelated(ref DFD_File, iKS_Counter, j1, TokenList);
                        j1++;
                        iKS_Counter++;
                        iNumberWorkpieceRelObs++;
                        break;

                    case "TimeRelated":
                        WriteObs_TimeRelated(ref DFD_File, iKS_Counter, j1, TokenList);
                        j1++;
                        iKS_Counter++;
                        iNumberTimeRelObs++;
                        break;

                    default:
                        sType = "";
                        break;
                }
            }

            DFD_File[0] = "K0100 " + iKS_Counter;

        }

        /// <summary>
        /// Builds one press-result data entry in DFX_Line[iIndex]. It starts with a header, then
        /// writes "value, separator, attribute, terminator" for six fixed tokens, the tolerances
        /// and the press-operation observers, in the same order as the criteria in the descriptor.
        /// A CRLF and a K0014/1 line carrying token 8 close the entry.
        /// </summary>
        static private void Generate_DFX_File(ref string[] DFX_Line, int iIndex, string[] TokenList)
        {
            string sPointOrder = "0";
            string sLineTerm;
            string sTabTerm;
            int iRed = 0;
            int iGreen = 255;
            int iBlue = 190;
            int iWidthRadius = 1000;
            string sRed;
            string sGreen;
            string sBlue;
            string sWidthRadius;
            string sInformationElement;
            string sPressOkNOkState;
            int k;
            int l;
            int m;

            sLineTerm = Convert.ToChar(15).ToString(); //Hex 0F
            sTabTerm = Convert.ToChar(20).ToString(); //Hex 14
            sRed = iRed.ToString();
            sGreen = iGreen.ToString();
            sBlue = iBlue.ToString();
            sWidthRadius = iWidthRadius.ToString();

            sInformationElement = "K0014/";

            // Only the exact text "IsOk" in token 2 gives state "0"; any other value gives "1".
            if (TokenList[2] == "IsOk")
            {
                sPressOkNOkState = "0";
            }
            else
            {
                sPressOkNOkState = "1";
            }

            // Header: "1000", the state and "0", each followed by the tab separator; the timestamp
            // follows.
            DFX_Line[iIndex] = sWidthRadius + sTabTerm + sPressOkNOkState + sTabTerm + sPointOrder + sTabTerm;

            // Prepare Date Time String to parsable format
            TokenList[3] = TokenList[3].Replace('T', '/');
            // Remove S of our Date time string
            k = TokenList[3].IndexOf('.');
            if (k > -1)
            {
                TokenList[3] = TokenList[3].Remove(k);
            }
            DFX_Line[iIndex] = DFX_Line[iIndex] + sRed + sTabTerm + TokenList[3] + sLineTerm;
            // The six fixed values are written in token order 11, 13, 12, 10, 14, 9; this order
            // fixes which value belongs to which characteristic.
            DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[11] + sTabTerm + sRed + sLineTerm;
            DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[13] + sTabTerm + sRed + sLineTerm;
            DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[12] + sTabTerm + sRed + sLineTerm;
            DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[10] + sTabTerm + sRed + sLineTerm;
            DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[14] + sTabTerm + sRed + sLineTerm;
            DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[9] + sTabTerm + sRed + sLineTerm;

            // Uses the iNumberTolerances and iBeginSection left by the Generate_DFD_File call for
            // this same line.
            for (l = 0; l < iNumberTolerances; l++)
            {
                // string value of human readable tolerance type
                string sValTol;
                int iOption1;
                int iOption2;
                sValTol = TokenList[l * cOffsetTolNr + iBeginSection];
                iOption1 = 0;
                iOption2 = 0;

                // Only the exact lowercase text "true" sets a flag.
                if (TokenList[l * cOffsetTolNr + iBeginSection + cBaseTolOverflow] == "true")
                {
                    iOption1 = 1;
                }
                if (TokenList[l * cOffsetTolNr + iBeginSection + cBaseTolUnderflow] == "true")
                {
                    iOption2 = 1;
                }


                if (sValTol == "ForceTolerance")
                {
                    // A force tolerance writes its average value, with attribute "190" (sBlue)
                    // when either flag is set and "0" otherwise. Any other slot type writes its
                    // intersection value with "0".
                    if (iOption1 == 1 | iOption2 == 1)
                    {
                        DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[l * cOffsetTolNr + iBeginSection + cBaseTolAverageValue] + sTabTerm + sBlue + sLineTerm;
                    }
                    else
                    {
                        DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[l * cOffsetTolNr + iBeginSection + cBaseTolAverageValue] + sTabTerm + sRed + sLineTerm;
                    }
                }
                else
                {
                    DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[l * cOffsetTolNr + iBeginSection + cBaseTolIntersectionValue] + sTabTerm + sRed + sLineTerm;
                }
            }

            // Checks only the first iNumberPressOpRelObs observer slots and writes values for
            // those typed PressOperationRelated.
            for (m = 0; m < iNumberPressOpRelObs; m++)
            {
                // string value of human readable tolerance type
                string sValType;
                sValType = TokenList[m * 9 + iBeginSection_Obs];

                if (sValType == "PressOperationRelated")
                {
                    DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[m * 9 + iBeginSection_Obs + cBaseObsValue] + sTabTerm + sRed + sLineTerm;
                }
            }

            // The CRLF splits the entry into two lines when written, which is why
            // GetNumberPressResults halves its line count.
            DFX_Line[iIndex] = DFX_Line[iIndex] + '\r' + '\n';

            DFX_Line[iIndex] = DFX_Line[iIndex] + sInformationElement + "1" + " " + TokenList[8];

        }

        /// <summary>
        /// Builds one further-results entry as a single line, without a CRLF. DFX_Line[iIndex]
        /// starts as null, and C# string concatenation treats null as empty. The attribute written
        /// after each value is always "0", because sDataTime is taken from a counter that stays 0.
        /// </summary>
        static private void Generate_DFX_File_Obs(ref string[] DFX_Line, int iIndex, string[] TokenList)
        {
            string sLineTerm;
            string sTabTerm;
            string sDataTime;
            int iNumberWorkpieceRel = 0;
            string sValType;
            int k;

            sLineTerm = Convert.ToChar(15).ToString(); //Hex 0F
            sTabTerm = Convert.ToChar(20).ToString(); //Hex 14
            iNumberWorkpieceRel = 0;
            sDataTime = iNumberWorkpieceRel.ToString();

            // Prepare Date Time String to parsable format
            TokenList[2] = TokenList[2].Replace('T', '/');
            // Remove S of our Date time string
            k = TokenList[2].IndexOf('.');
            if (k > -1)
            {
                TokenList[2] = TokenList[2].Remove(k);
            }

            int iNumberObs;

            // Only the first observer (index 0) of each kind also carries the timestamp; the later
            // ones get value and attribute only.
            for (iNumberObs = 0; iNumberObs < iNumberWorkpieceRelObs; iNumberObs++)
            {
                // string value of human readable tolerance type
                sValType = TokenList[iNumberObs * 9 + iBeginSection_Obs];

                if (sValType == "WorkPieceRelated")
                {
                    if (iNumberObs == 0)
                    {
                        DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[iNumberObs * 9 + iBeginSection_Obs + cBaseObsValue] + sTabTerm + sDataTime + sTabTerm + TokenList[2] + sLineTerm;
                    }
                    else
                    {
                        DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[iNumberObs * 9 + iBeginSection_Obs + cBaseObsValue] + sTabTerm + sDataTime + sLineTerm;
                    }
                }
            }


            // Loops over the first iNumberTimeRelObs slots with the same rules as the workpiece
            // loop.
            for (iNumberObs = 0; iNumberObs < iNumberTimeRelObs; iNumberObs++)
            {
                // string value of human readable tolerance type
                sValType = TokenList[iNumberObs * 9 + iBeginSection_Obs];

                if (sValType == "TimeRelated")
                {
                    if (iNumberObs == 0)
                    {
                        DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[iNumberObs * 9 + iBeginSection_Obs + cBaseObsValue] + sTabTerm + sDataTime + sTabTerm + TokenList[2] + sLineTerm;
                    }
                    else
                    {
                        DFX_Line[iIndex] = DFX_Line[iIndex] + TokenList[iNumberObs * 9 + iBeginSection_Obs + cBaseObsValue] + sTabTerm + sDataTime + sLineTerm;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the descriptor under the next data-file number, so it shares its number with the
        /// .DFX that Save_DFX_File writes next. Example: CountDFX.DAT holds 4, so
        /// QSSTAT_00000005.DFD is written, and Save_DFX_File then writes QSSTAT_00000005.DFX. This
        /// is why it must be called before Save_DFX_File, which moves the counter.
        /// </summary>
        static private void Write_DFD_File(List<string> DFD_File, String sPathOutput)
        {

            int iFileCounterDFD;
            int iNumberDFDFilesEqual = 0;

            iFileCounterDFD = FileToolkit.ReadCountFile(sPathOutput + "\\CountDFX.DAT");

            iFileCounterDFD = iFileCounterDFD + 1;

            // Start checksum comparison in case we run in mode checksum
            if (iIncMode == 1)
            {
                // File does not exist (first part of compare process of dfd file
                if (File.Exists(sPathOutput + "\\CurrentValidDFD.DAT"))
                {
                    string sChecksum = GetChecksum(sPathOutput + "\\CurrentValidDFD.DAT");

                    FileToolkit.WriteTextFile(DFD_File.ToArray(), sPathOutput + "\\Dummy_DFD.DFD");
                    String sChecksumCur = GetChecksum(sPathOutput + "\\Dummy_DFD.DFD");

                    FileToolkit.DeleteFile(sPathOutput + "\\Dummy_DFD.DFD");

                    if (sChecksum == sChecksumCur)
                    {
                        iNumberDFDFilesEqual = 1;
                    }
                }
            }
            
            // Now dump file to out location
            if (iNumberDFDFilesEqual == 0)
            {
                FileToolkit.WriteTextFile(DFD_File.ToArray(), sPathOutput + "\\" + sPrefix + iFileCounterDFD.ToString("D8") + ".DFD");
                FileToolkit.WriteCountFile(iFileCounterDFD.ToString(), sPathOutput + "\\CountDFD.DAT");
                // Stores the descriptor just written as the reference for later comparisons in
                // this directory.
                FileToolkit.WriteTextFile(DFD_File.ToArray(), sPathOutput + "\\CurrentValidDFD.DAT");
            }
        }

        /// <summary>
        /// Raises the directory's data-file counter by one, writes the entry under the new number
        /// and saves the counter.
        /// </summary>
        static private void Save_DFX_File(string[] DFX_File, String sPathOutput)
        {
            int iFileCounterDFX;

            iFileCounterDFX = FileToolkit.ReadCountFile(sPathOutput + "\\CountDFX.DAT");
            iFileCounterDFX = iFileCounterDFX + 1;

            FileToolkit.WriteTextFile(DFX_File, sPathOutput + "\\" + sPrefix + iFileCounterDFX.ToString("D8") + ".DFX");
            FileToolkit.WriteCountFile(iFileCounterDFX.ToString(), sPathOutput + "\\CountDFX.DAT");

        }

        static private void Save_DFX_File_Append(string[] DFX_File, String sPathOutput)
        {
            int iFileCounterDFX;
            int iPos1 = 0;
            int iPos2 = 0;
            string[] ArrStringDFX1;
            string[] ArrStringDFXNew = new string[iMaxMeasurements];

            // Read Number of File
            iFileCounterDFX = FileToolkit.ReadCountFile(sPathOutput + "\\CountDFX.DAT");

            ArrStringDFX1 = FileToolkit.ReadTextFile(sPathOutput + "\\" + sPrefix + iFileCounterDFX.ToString("D8") + ".DFX");

            for (iPos1 = 0; iPos1 < ArrStringDFX1.GetLength(0); iPos1++)
            {
                if (!String.IsNullOrEmpty(ArrStringDFX1[iPos1]))
                {
                    ArrStringDFXNew[iPos2] = ArrStringDFX1[iPos1];
                    iPos2++;
                }

            }

            for (int i = 0; i < iMaxMeasurements - 1; i++)
            {
                if (!String.IsNullOrEmpty(DFX_File[i]))
                {
                    ArrStringDFXNew[iPos2] = DFX_File[i];
                    iPos2++;
                }
                else
                {
                    i = iMaxMeasurements;
                }
            }

            FileToolkit.DeleteFile(sPathOutput + "\\" + sPrefix + iFileCounterDFX.ToString("D8") + ".DFX");
            string[] somethingrand = ArrStringDFXNew.ToArray();

            FileToolkit.WriteTextFile(ArrStringDFXNew, sPathOutput + "\\" + sPrefix + iFileCounterDFX.ToString("D8") + ".DFX");
            FileToolkit.WriteCountFile(iFileCounterDFX.ToString(), sPathOutput + "\\CountDFX.DAT");

        }

        /// <summary>
        /// Appends one entry to the directory's current data file. It reads the file, copies its
        /// non-empty lines in order, puts DFX_File[0] after them and rewrites the file under the
        /// same number. The counter is written back unchanged.
        /// </summary>
        static private void Save_DFX_File_Append_1(string[] DFX_File, String sPathOutput)
        {
            int iFileCounterDFX;
            int iPos1 = 0;
            int iPos2 = 0;
            string[] ArrStringDFX1;
            string[] ArrStringDFXNew;

            // Read Number of File
            iFileCounterDFX = FileToolkit.ReadCountFile(sPathOutput + "\\CountDFX.DAT");

            // Read and copy values except the empty lines
            ArrStringDFX1 = FileToolkit.ReadTextFile(sPathOutput + "\\" + sPrefix + iFileCounterDFX.ToString("D8") + ".DFX");
            // One slot more than the old line count; when empty lines are dropped, the trailing
            // slots stay null.
            ArrStringDFXNew = new string[ArrStringDFX1.GetLength(0) + 1];

            for (iPos1 = 0; iPos1 < ArrStringDFX1.GetLength(0); iPos1++)
            {
                if (!String.IsNullOrEmpty(ArrStringDFX1[iPos1]))
                {
                    ArrStringDFXNew[iPos2] = ArrStringDFX1[iPos1];
                    iPos2++;
                }

            }

            ArrStringDFXNew[iPos2] = DFX_File[0];
            String[] correctslicing = ArrStringDFXNew.ToArray();

            FileToolkit.WriteTextFile(ArrStringDFXNew, sPathOutput + "\\" + sPrefix + iFileCounterDFX.ToString("D8") + ".DFX");
            FileToolkit.WriteCountFile(iFileCounterDFX.ToString(), sPathOutput + "\\CountDFX.DAT");

        }

        /// <summary>
        /// Same steps as Save_DFX_File_Append_1, used for the further-results directories.
        /// </summary>
        static private void Save_DFX_File_Append_Obs(string[] DFX_File, String sPathOutput)
        {
            int iFileCounterDFX;
            int iPos1 = 0;
            int iPos2 = 0;
            string[] ArrStringDFX1;
            string[] ArrStringDFXNew;

            // Read Number of File
            iFileCounterDFX = FileToolkit.ReadCountFile(sPathOutput + "\\CountDFX.DAT");

            // Read and copy values except the empty lines
            ArrStringDFX1 = FileToolkit.ReadTextFile(sPathOutput + "\\" + sPrefix + iFileCounterDFX.ToString("D8") + ".DFX");
            ArrStringDFXNew = new string[ArrStringDFX1.GetLength(0) + 1];

            for (iPos1 = 0; iPos1 < ArrStringDFX1.GetLength(0); iPos1++)
            {
                if (!String.IsNullOrEmpty(ArrStringDFX1[iPos1]))
                {
                    ArrStringDFXNew[iPos2] = ArrStringDFX1[iPos1];
                    iPos2++;
                }

            }

            ArrStringDFXNew[iPos2] = DFX_File[0];
            String[] correctslicing = ArrStringDFXNew.ToArray();

            FileToolkit.WriteTextFile(ArrStringDFXNew, sPathOutput + "\\" + sPrefix + iFileCounterDFX.ToString("D8") + ".DFX");
            FileToolkit.WriteCountFile(iFileCounterDFX.ToString(), sPathOutput + "\\CountDFX.DAT");

        }


        /// <summary>
        /// Counts the non-empty lines of the current data file and halves the total, because every
        /// press entry is two lines; e.g. 7 non-empty lines count as 3.
        /// </summary>
        static int GetNumberPressResults(String sPathOutput)
        {
            int iFileCounterDFX;
            int iPos1 = 0;
            int iPos2 = 0;
            string[] ArrStringDFX1;

            // Read Number of File
            iFileCounterDFX = FileToolkit.ReadCountFile(sPathOutput + "\\CountDFX.DAT");

            // Read and copy values except the empty lines
            ArrStringDFX1 = FileToolkit.ReadTextFile(sPathOutput + "\\" + sPrefix + iFileCounterDFX.ToString("D8") + ".DFX");

            for (iPos1 = 0; iPos1 < ArrStringDFX1.GetLength(0); iPos1++)
            {
                if (!String.IsNullOrEmpty(ArrStringDFX1[iPos1]))
                {
                    iPos2++;
                }

            }

            return iPos2 / 2;
        }

        /// <summary>
        /// Counts non-empty lines of the current further-results data file, one line per entry.
        /// </summary>
        static int GetNumberFurtherResults(String sPathOutput)
        {
            int iFileCounterDFX;
            int iPos1 = 0;
            int iPos2 = 0;
            string[] ArrStringDFX1;

            // Read Number of File
            iFileCounterDFX = FileToolkit.ReadCountFile(sPathOutput + "\\CountDFX.DAT");

            // Read and copy values except the empty lines
            ArrStringDFX1 = FileToolkit.ReadTextFile(sPathOutput + "\\" + sPrefix + iFileCounterDFX.ToString("D8") + ".DFX");

            for (iPos1 = 0; iPos1 < ArrStringDFX1.GetLength(0); iPos1++)
            {
                if (!String.IsNullOrEmpty(ArrStringDFX1[iPos1]))
                {
                    iPos2++;
                }

            }

            return iPos2;
        }

        // properties
        static private int cNumberFixCriteria = 7;
        /// <summary>
        /// Maximum number of tolerance slots per press result; also the row count of
        /// ArrValuesBorder.
        /// </summary>
        static private int cMaxTolerances = 12;

        // tolerance offsets
        static private int cOffsetTolNr = 12;
        /// <summary>
        /// Width of one observer slot in tokens; several loops use the literal 9 for this value.
        /// </summary>
        static private int cOffsetOberserverNr = 9;

        // tolerance bases
        static private int cBaseTolTyp = 0;
        /// <summary>
        /// Offsets within a 12-token tolerance slot, whose type is at offset 0. For example, slot
        /// 2's top border is token 20 + 2*12 + 8 = 52.
        /// </summary>
        static private int cBaseTolID = 1;
        static private int cBaseTolLogic = 2;
        static private int cBaseTolRelevance = 3;
        static private int cBaseTolAverageValue = 4;
        static private int cBaseTolIntersectionValue = 5;
        static private int cBaseTolUnderflow = 6;
        static private int cBaseTolOverflow = 7;
        static private int cBaseTolTop = 8;
        static private int cBaseTolBottom = 9;
        static private int cBaseTolLeft = 10;
        static private int cBaseTolRight = 11;

        // observer bases
        static private int cBaseObsType = 0;
        /// <summary>
        /// Offsets within a 9-token observer slot, e.g. observer 1 after 3 tolerances has its value
        /// at token 56 + 9 + 3 = 68.
        /// </summary>
        static private int cBaseObsID = 1;
        static private int cBaseObsName = 2;
        static private int cBaseObsValue = 3;
        static private int cBaseObsMinValue = 4;
        static private int cBaseObsMaxValue = 5;
        static private int cBaseObsUnit = 6;


        /// <summary>
        /// Start of the tolerance section; 0 until Generate_DFD_File sets it to 20. The tolerance
        /// writers, CheckCriteria and Generate_DFX_File index from it.
        /// </summary>
        static private int iBeginSection = 0;
        /// <summary>
        /// Start of the observer section: computed by Generate_DFD_File from the tolerance count,
        /// or set to 20 by Generate_DFD_File_Obs. Whichever generator ran last decides what the DFX
        /// methods read.
        /// </summary>
        static private int iBeginSection_Obs = 0;
    }
}
