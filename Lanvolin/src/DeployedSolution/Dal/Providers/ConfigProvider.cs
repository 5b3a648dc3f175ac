/*
 * Ties the generic DalProvider to ConfigEntity, so constructing one with a path loads that file's
 * config records straight away.
 */
using System.Xml.Serialization;
using System.Windows.Forms;
using Qualenor.Win.Codebank;
using Lanvolin.Dal;
using DeployedSolution.Dal.Objects;

namespace DeployedSolution.Dal.Providers
{
    public class ConfigProvider : DalProvider<ConfigEntity>
    {
        #region constructor
        public ConfigProvider(string filePath): base(filePath)
        {
        }

        #endregion
    }
}
