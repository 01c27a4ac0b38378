using Manager.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;

namespace Manager.Database.Autotests
{
    /// <summary>
    /// Определения команд АТ
    /// </summary>
    [Serializable]
    public class ATCommands : BindingList<IATCommand>
    {
        private static readonly ATCommands instance = new ATCommands();

        /// <summary>
        /// The library of command definitions.
        /// </summary>
        public static ATCommands Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Получить команду по ID
        /// </summary>
        /// <param name="id">ID команды</param>
        public IATCommand GetById(int id)
        {
            return this.FirstOrDefault(a=>a.Id == id);
        }

        /// <summary>
        /// Загрузить список команд по структуре, считанной из файла
        /// </summary>
        internal void LoadCommands(XElement xstruct)
        {
            IATCommand command = null;
            foreach (var xcommand in xstruct.Elements(Util.MStructure.AT_Command.Str()))
            {
                command = Instance.GetById((int)xcommand.Element(Util.MStructure.Id.Str())).DeepCopy();//Вытаскиваем команду из библиотеки
                ((ATAbstractCommand)command).parseXControl(command, xcommand);
                this.Add(command);
            }
        }

        /// <summary>
        /// Загрузка из шаблона в библиотеке
        /// </summary>
        internal void AddRange(List<IATCommand> adds)
        {
             foreach (var command in adds)
             {
                 this.Add(command.DeepCopy());
             }
        }
    }
}
