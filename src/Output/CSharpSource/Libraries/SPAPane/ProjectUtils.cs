using System;
using System.Collections.Generic;
using SPACommon;
using Microsoft.Office.Interop.MSProject;
using pculib;

namespace SPAInternal
{
    /// <summary>
    /// Helpers around MS Project interop. An instance starts Project through PCUtil when it is
    /// constructed.
    /// </summary>
    public class ProjectUtils
    {
        Microsoft.Office.Interop.MSProject._MSProject app;
        PCUtil pcUtil;
        object missing = System.Type.Missing;

        public ProjectUtils()
        {
            pcUtil = new PCUtil();
            this.app = pcUtil.LaunchProject();
        }

        /// <summary>
        /// This function takes a generic object that presumably came from MS Project and parses
        /// it into a double, taking care to account for null values.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static double ParseProjectDouble(object obj)
        {
            double retVal = 0.0;
            if(obj != null && obj.ToString() != "")
            {
                retVal = Convert.ToDouble(obj);
            }
            return retVal;
        }
        /// <summary>
        /// This function takes a generic object that presumably came from MS Project and parses
        /// it into a bool, taking care to account for null values.
        /// </summary>
        /// <param name="boolValue"></param>
        /// <returns></returns>
        public static bool ParseProjectBool(object boolValue)
        {
            var retVal = false;
            // Null yields false. Numbers convert as nonzero meaning true.
            if(boolValue != null)
            {
                retVal = Convert.ToBoolean(boolValue);
            }
            return retVal;
        }
        /// <summary>
        /// This function takes a generic object that presumably came from MS Project and parses
        /// it into a integer, taking care to account for null values.
        /// </summary>
        /// <param name="intValue"></param>
        /// <returns></returns>
        public static Int32 ParseProjectInt(object intValue)
        {
            // Null yields -1, not 0. A double is rounded to the nearest even integer, so 2.5 gives
            // 2 and 3.5 gives 4.
            Int32 retVal = -1;
            if (intValue != null)
            {
                retVal = Convert.ToInt32(intValue);
            }
            return retVal;
        }

        public static DateTime ParseProjectDate(object date)
        {
            var retVal = DateTime.MinValue;
            // The text "NA" is treated like null and gives DateTime.MinValue. Any other unparsable
            // text throws FormatException.
            if(date != null && date.ToString() != "NA" )
            {
                retVal = Convert.ToDateTime(date);
            }
            return retVal;
        }

        /// <summary>
        /// True only for a null reference. An empty string counts as not null.
        /// </summary>
        public static bool TestNull(object obj)
        {
            bool retVal = false;
            if(obj == null)
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Needs an open active project, because FilterExists reads its task filter list.
        /// </summary>
        public static void ApplyAllTasksFilter(_MSProject app)
        {
            // Checking first keeps an existing filter with this name from being redefined.
            if (!FilterExists(app, "All Tasks"))
            {
                app.FilterEdit("All Tasks", true, true, true, false, "", "", "Name", "", "does not equal", "", false, true);
            }
            app.FilterApply("All Tasks");
        }

        public List<string> GetFilterList()
        {
            return GetFilterList("");
        }

        /// <summary>
        /// When fileName is given, that file is opened first, so the list comes from it. Otherwise
        /// the list comes from whatever project is active. The result is empty if Project cannot be
        /// started or no project is open.
        /// </summary>
        public List<string> GetFilterList(string fileName)
        {
            var retVal = new List<string>();
            if(app == null)
            {
                this.app = pcUtil.LaunchProject();
            }
            if (app != null)
            {
                if(!string.IsNullOrEmpty(fileName))
                {
                    // Opens the file read-only. If the file uses a resource pool, Project asks how
                    // to open it.
                    this.app.FileOpen(fileName, true, false, true, false, missing, missing, missing, missing, missing, missing, PjPoolOpen.pjPromptPool, missing, missing, missing, missing);
                }
                //populate the to date list with the filters defined in project
                if (app.ActiveProject != null && app.ActiveProject.TaskFilterList != null)
                {
                    foreach (string s in app.ActiveProject.TaskFilterList)
                    {
                        retVal.Add(s);
                    }
                }
            }
            return retVal;
        }

		/// <summary>
		/// This function returns a list of User Defined Field types that are capable of holding Flag values
		/// </summary>
		/// <returns></returns>
		public static List<string> GetUserDefinableFlagFields()
		{
			// Lists the names of user field types that hold Bool values. A new manager is created
			// on every call.
			var criteriaManager = new ProjectCriteriaManager();
		    return criteriaManager.GetUserFieldsOfType(CriteriaInputType.Bool).ConvertAll(p=>p.FieldType.ToString());
		}

		/// <summary>
		/// This function returns a list of User Defined Field types that are capable of holding String values
		/// </summary>
		/// <returns></returns>
		public static List<string> GetUserDefinableStringFields()
		{
			var criteriaManager = new ProjectCriteriaManager();
            return criteriaManager.GetUserFieldsOfType(CriteriaInputType.String).ConvertAll(p => p.FieldType.ToString());
		}

		/// <summary>
		/// This function returns a list of User Defined Field types that are capable of holding Integer or Double values
		/// </summary>
		/// <returns></returns>
		public static List<string> GetUserDefinableNumberFields()
		{
            // Integer field names come first, followed by Number field names.
            var criteriaManager = new ProjectCriteriaManager();
	        var retList = new List<string>();
            retList.AddRange(criteriaManager.GetUserFieldsOfType(CriteriaInputType.Integer).ConvertAll(p => p.FieldType.ToString()));
            retList.AddRange(criteriaManager.GetUserFieldsOfType(CriteriaInputType.Number).ConvertAll(p => p.FieldType.ToString()));
		    return retList;
		}

		/// <summary>
		/// Returns the field types themselves, not their names.
		/// </summary>
		public static List<CriteriaFieldType> GetUserDefinableFieldsOfFieldType(String fieldType)
		{
			var criteriaManager = new ProjectCriteriaManager();
            return criteriaManager.GetUserFieldsOfFieldType(fieldType).ConvertAll(p => p.FieldType);
		}

        /// <summary>
        /// Uses ==, so the match is exact and case-sensitive.
        /// </summary>
        public static bool FilterExists(_MSProject app,  string filterName)
		{
			bool bRV = false;
            foreach (string s in  app.ActiveProject.TaskFilterList)
            {
				if (s == filterName) {
					bRV = true;
					break;
				}
            }

			return bRV;
      }
    }
}
