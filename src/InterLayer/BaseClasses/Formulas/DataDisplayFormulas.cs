using InterLayer.Common.Errors;
using SmartHelpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Drawing;
using InterLayer.BaseClasses.Regions;

namespace InterLayer.BaseClasses.Formulas
{
    /// <summary>
    /// Contains a <see cref="List{T}"/> of <see cref="DataDisplayFormula"/>, implements 
    /// <see cref="DataSetsBaseList{T, T1}.LoadFromXml(XElement)"/>,
    /// <see cref="DataSetsBaseList{T, T1}.ToXml()"/>,
    /// <see cref="DataSetsBaseList{T, T1}.LoadFromSqLite(string)"/>,
    /// <see cref="DataSetsBaseList{T, T1}.SaveList()"/>
    /// </summary>
    [Serializable]
    public class DataDisplayFormulas : DataSetsBaseList<DataDisplayFormula, DataDisplayFormulas>
    {
        private const string root = "Formulas";
        private const string baseElementString = "Formula";

        /// <summary>
        /// Loads all <see cref="DataDisplayFormulas"/> acroding their <see cref="XElement"/> repareseations
        /// </summary>
        /// <param name="element">XElement to load elements from</param>
        public override void LoadFromXml(XElement element)
        {
            this.LoadHeaderAndGroupDataFromXml(element);
            foreach (var formulaElement in element.Element(root).Elements(baseElementString))
            {
                DataDisplayFormula formula = new DataDisplayFormula(formulaElement);
                if (!string.IsNullOrEmpty(formula.groupGuIdCode))
                    this.Add(formula, this.GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == formula.groupGuIdCode));
                else
                    this.Add(formula);
            }
        }

        /// <summary>
        /// Tranform <see cref="DataDisplayFormulas"/> into its corps <see cref="XElement"/> representation
        /// </summary>
        /// <returns><see cref="XElement"/> representation of this entity list</returns>
        public override XElement ToXml()
        {
            XElement returningValue = this.CreateBaseXmlNode(this.ObjectHeaderDataValues, "FormulaObjects");

            XElement elementFormulas = new XElement(root);

            foreach (var formula in this.OrderBy(x => x.Id))
            {
                if (string.IsNullOrEmpty(formula.groupGuIdCode))
                    elementFormulas.Add(formula.ToXml(baseElementString, this.IndexOf(formula), -1));
                else
                {
                    var group = this.GenericNamedGroups.Single(x => x.GroupGuId == formula.groupGuIdCode);
                    elementFormulas.Add(formula.ToXml(baseElementString, this.IndexOf(formula), group.IndexOf(formula)));
                }
            }

            returningValue.Add(elementFormulas);
            this.UpdateMd5ChechSumInXmlHeader(returningValue, Md5Calculations.CalculateHash(returningValue));
            return returningValue;
        }

        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {
            var rootElement = new DataDisplayFormula(-1, root);
            var treeViewRoot = new CTreeNode(rootElement.Name) { Tag = rootElement, NodeKey = "-1" };
            CreateGroupParameterTreeView(treeViewRoot, "FormulasGroups", regions);
            return treeViewRoot;
        }

        /// <summary>
        /// Tryies to save entire list in to its corps file. 
        /// </summary>
        /// <returns><see cref="SavableErrors"/> that have been detected</returns>
        public override SavableErrors SaveList()
        {
            var errors = this.IsSavable();
            if (errors.Any())
                return errors;

            XElement xelement = this.ToXml();
            xelement.Save(InterLayer.AppConfigInstance.XmlAppConfig.Formulas.XMLFormulasFile);
            return new SavableErrors();
        }

        /// <summary>
        /// Loads entire formula xml from its corps sqllite interface
        /// </summary>
        /// <param name="path">Path to sqllite source</param>
        public override void LoadFromSqLite(string path)
        {
            bool encrypt = InterLayer.AppConfigInstance.DataBaseAppConfig.PasswordManaging ==
                    AppConfiguration.DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;

            SqlLitePhyInterface.SqlLitePhyInterface sqLiteInterface = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, encrypt);
            string selectQuery = string.Format("SELECT * FROM {0}", "CustomFormulas");
            System.Data.DataTable table = sqLiteInterface.GetDataTable(selectQuery);

            string allContentsSelect = string.Format("SELECT * FROM {0}", "CustomFormulasContent");
            System.Data.DataTable tableContent = sqLiteInterface.GetDataTable(allContentsSelect);

            this.AddRange(table.Rows.Cast<System.Data.DataRow>().Select(row => new DataDisplayFormula(row)).ToList());

            foreach (DataDisplayFormula formula in this)
            {
                var contentRows = tableContent.AsEnumerable().
                    Where(selectedRow => selectedRow.Field<long>("FormulaId") == formula.Id);

                formula.SetFormulaContent(
                        contentRows.First()["Content"].ToString()
                    );
            }
        }

        /// <summary>
        /// Removes formula from the list
        /// </summary>
        /// <param name="formula">Formula to remove</param>
        /// <param name="connList">Connections that prevent the removal</param>
        /// <returns>Result of the operation, TRUE if deletet succesful, FALSE otherwise</returns>
        public bool DeleteFormula(DataDisplayFormula formula, out List<EntityDependedConnections> connList)
        {
            connList = null;
            if (formula == null)
                return false;

            connList = formula.IsFormulaConnected();
            if (connList.Any())
                return false;

            return this.Remove(formula);
        }

        /// <summary>
        /// Removes formula from the list
        /// </summary>
        /// <param name="formulaId">Id of the formula to remove</param>
        /// <param name="connList">Connections that prevent the removal</param>
        /// <returns>Result of the operation, TRUE if deletet succesful, FALSE otherwise</returns>
        public bool DeleteFormula(int formulaId, out List<EntityDependedConnections> connList)
        {
            DataDisplayFormula formula = this.GetById(formulaId);
            return DeleteFormula(formula, out connList);
        }
    }
}
