using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.MSProject;
using pculib;
using SPACommon;

namespace MSProjectPlugin
{
    /// <summary>
    /// The task provider for Microsoft Project: runs filters in the running Project.
    /// </summary>
    public class MSProjectTaskProvider : ITaskProvider
    {
        private const string CustomFilterName = "SPA: Quick Filter";

        public string Id
        {
            // Tests find this provider by this fixed Id.
            get { return "E42E8CE9-86BB-4e9a-9241-A5DA8D04CCD7"; }
        }

        public string LastError { get; private set; }

        public bool RunFilter(string filterName)
        {
            return RunInProject(app => app.FilterApply(filterName));
        }

        /// <param name="arguments">The field name, the test in Project's words ("equals", "is less than", ...) and the value.</param>
        public bool RunCustomFilter(List<string> arguments)
        {
            // This creates or overwrites the filter, then applies it; && skips the apply if the
            // edit returns false. Fewer than three arguments throws, which RunInProject turns into
            // false.
            return RunInProject(app => app.FilterEdit(CustomFilterName, true, true, true, false, "", arguments[0], "", arguments[1], arguments[2], "And", false, false)
                && app.FilterApply(CustomFilterName));
        }

        /// <summary>
        /// Project refuses a call by throwing: the call then returns false, with LastError set.
        /// </summary>
        private bool RunInProject(Func<_MSProject, bool> call)
        {
            try
            {
                return call(new PCUtil().LaunchProject());
            }
            catch (Exception ex)
            {
                // LastError keeps the last failure. A later success does not clear it.
                LastError = ex.Message;
                return false;
            }
        }
    }
}
