using Manager.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;

namespace Manager.Database.Autotests
{
    /// <summary>
    /// Реализация абстрактной команды теста
    /// </summary>
    [Serializable]
    public class ATAbstractCommand : IATCommand, INotifyPropertyChanged
    {
        /// <summary>
        /// Определение команды
        /// </summary>
        private IATCommand commandDefinition;

        /// <summary>
        /// Конструктор
        /// </summary>
        public ATAbstractCommand()
        {
        }

        #region IATCommand Members

        /// <summary>
        /// Номер команды
        /// </summary>
        public int Index
        {
            get;
            set;
        }

        /// <summary>
        /// Id команды в определении
        /// </summary>
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// UBasic код команды
        /// </summary>
        public string UBasicCode
        {
            get;
            set;
        }

        /// <summary>
        /// Имя команды. Определяет команду в коде
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Описание команды
        /// </summary>
        public string Caption
        {
            get;
            set;
        }

        /// <summary>
        /// Описание команды
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Разрешено ли выводить команду в окне определений команд
        /// </summary>
        public bool VisibleInDefinitions
        {
            get;
            set;
        }

        /// <summary>
        /// Разрешено ли перетаскивать команду
        /// </summary>
        public bool AllowDrag
        {
            get;
            set;
        }

        /// <summary>
        /// Список зон, в которые входит данная команда
        /// </summary>
        public List<int> Regions
        {
            get;
            set;
        }

        /// <summary>
        /// Ссылка на шаг родителя команды
        /// </summary>
        public IATStep ParentStep
        {
            get;
            set;
        }

        /// <summary>
        /// Значения параметров
        /// </summary>
        public CommandParameters Parameters
        {
            get;
            set;
        }

        /// <summary>
        /// Определение команды
        /// </summary>
        public IATCommand CommandDefinition
        {
            get
            {
                return commandDefinition;
            }
            protected set
            {
                commandDefinition = value;
            }
        }

        /// <summary>
        /// Получить список деталей
        /// </summary>
        /// <returns>Возвращает список деталей.</returns>
        public virtual IEnumerable<object> GetDetails()
        {
            return null;
        }

        /// <summary>
        /// Метод дополнительного индивидуального разбора данных команды
        /// </summary>
        protected internal virtual void parseXControl(IATCommand thiscommand, XElement xComm)
        {
            this.Index = Convert.ToInt32(xComm.Element(Util.MStructure.AT_Index.Str()).Value);
            var parameters = from param in xComm.Element(Util.MStructure.AT_CommandParameters.Str()).Elements(Util.MStructure.AT_CommandParameter.Str())
                             select param;
            foreach (var xDP in parameters)
            {
                //по Id определяем параметры, определяем их значения.
                //Из собственной коллекции параметров
                int parID = Convert.ToInt32(xDP.Attribute(Util.MStructure.Id.Str()).Value);
                CommandParameter par = this.Parameters.FirstOrDefault(a => a.Id == parID);
                if (par == null)
                {
                    //из определения команды (потому что параметр не найден)
                    par = this.CommandDefinition.Parameters.First(a => a.Id == parID).DeepCopy();
                    this.Parameters.Add(par);
                }
                if (xDP.Element(Util.MStructure.Value.Str()) != null)
                    par.ParseXValue(xDP.Element(Util.MStructure.Value.Str()).Value);
            }

        }

        /// <summary>
        /// Создает XML команды
        /// </summary>
        /// <param name="index">Порядковый номер команды в последовательности</param>
        public virtual XElement ToXML(int index)
        {
            XElement result = new XElement(Util.MStructure.AT_Command.Str());
            result.SetAttributeValue(Util.MStructure.AT_CommandType.Str(), CommandType.command.ToString());

            return result;
        }

        /// <summary>
        /// Создает глубокую копию объекта
        /// </summary>
        public virtual IATCommand DeepCopy()
        {
            ATAbstractCommand result = new ATAbstractCommand();

            result.Index = this.Index;
            result.Id = this.Id;
            result.UBasicCode = this.UBasicCode;
            result.VisibleInDefinitions = this.VisibleInDefinitions;
            result.AllowDrag = this.AllowDrag;
            result.Caption = this.Caption;
            result.Name = this.Name;
            result.Description = this.Description;

            result.Parameters = new CommandParameters();
            if (this.Parameters != null)
            {
                foreach (var p in this.Parameters)
                {
                    result.Parameters.Add(p.DeepCopy());
                }
            }

            return result;
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }

        }
        #endregion
    }
}
