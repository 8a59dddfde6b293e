using System;
using System.Collections.Generic;


namespace KLADR
{
    /// <summary>
    /// Базовый класс для узлов дерева KLADR
    /// </summary>
    [Serializable]
    public class KLADRNode : IComparable<KLADRNode>, IComparable
    {
        /// <summary>
        /// Shared sentinel with ID 0, which ToString shows as "[ROOT]"; every caller of Empty gets
        /// this same instance, so changing its properties affects all of them.
        /// </summary>
        private static KLADRNode _empty = new KLADRNode() { ID = 0L, Name = "" };

        #region Properties

        /// <summary>
        /// Возвращает символ кода записи
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Возвращает символ кода родительской записи
        /// </summary>
        public long ParentID { get; set; }

        /// <summary>
        /// Возвращает или задает наименование объекта
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Возвращает сокращение наименования объекта 
        /// </summary>
        /// <remarks>
        /// Типовые сокращения (см. Приложение 8. Справочник типов названий в структуре кода КЛАДР):
        /// обл., г, р-н, кр., аул, клх, м-ко, проезд, туп.,ш, р.п, с, п, тер., m, д, с/с, с/а
        /// </remarks>
        public string Prefix { get; set; }
       
        /// <summary>
        /// Позиции кодов 12-14(14701167003250026)
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// Позиции кодов 16-17(83: г. Киров)
        /// Позиции кодов 20-23(14701167: строение корпус 3/2)
        /// Позиции кодов 24-25(32500: тд. 1)
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Возвращает отметку актуальности адресного объекта.
        /// Действующий - true, устаревший - false.
        /// </summary>
        public bool Status { get; set; }

        /// <summary>
        /// Возвращает ОКАТО.
        /// </summary>
        public string OKATO { get; set; }

        /// <summary>
        /// Возвращает код вида адресного объекта
        /// </summary>
        public int ClassID { get; set; }       
           
        #endregion

        #region Child Tree

        /// <summary>
        /// Ссылка на родительский слой
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public KLADRNode Parent { get; set; }

        /// <summary>
        /// Возвращает список нижележащего слоя
        /// </summary>
        public List<KLADRNode> Children { get; set; }

        /// <summary>
        /// Возвращает масштабный код адресного объекта (область или субъект)
        /// Существует три случая, когда вычисление Уровня возвращает неверный ответ:
        /// 1.Симферополь, Севастополь
        /// 2.Токсово 41647415000 код района присвоен городу, а код поселка = 0
        /// </summary>
        public long RegionID
        {
            get
            {
                // Derived from the numeric code only, not from the Parent chain, so it works on
                // detached nodes and on copies made by Export.
                return GetRegionID(ID);
            }
        }

        public bool HasChildren
        {
            // A node loaded without a Children list and a node with an empty list both count as
            // leaves.
            get { return (Children != null) && (Children.Count != 0); }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Возвращает узел по его коду вниз по дереву
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public KLADRNode FindNodeByID(long id)
        {
            KLADRNode res;
            // Depth-first search that checks this node before its children, so the first match in
            // child order wins; runs in time linear in the subtree size.
            if (this.ID == id)
            {
                return this;
            }

            if (HasChildren)
            {
                foreach (KLADRNode node in this.Children)
                {
                    // Recursion depth equals tree depth, which is small for an address hierarchy.
                    if ((res = node.FindNodeByID(id)) != null)
                    {
                        return res;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Создает копию данного узла и дублирует его родителей, указывая на родителя его родителя
        /// </summary>
        /// <returns></returns>
        public KLADRNode Export()
        {
            // Children are not copied, so the copy holds just this node and its ancestors.
            KLADRNode node = new KLADRNode()
            {
                ID = ID,
                ParentID = ParentID,
                Name = Name,
                Prefix = Prefix,
                Level = Level,
                Index = Index,
                OKATO = OKATO,
                Status = Status,
                ClassID = ClassID,
            };
            if (Parent != null)
            {
                // Each ancestor is copied recursively, then its child list is replaced by a list
                // holding only this copy, giving a single path from the copied root down to this
                // node.
                node.Parent = this.Parent.Export();
                node.Parent.Children = new List<KLADRNode>();
                node.Parent.Children.Add(node);
            }
            return node;
        }

        /// <summary>
        /// Сравнивает два узла KLADR по их символьному коду
        /// </summary>
        /// <param name="obj">узел</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj is KLADRNode)
            {
                // Equality and hashing use only ID, so two nodes with the same code but different
                // names count as equal in sets and lookups.
                return this.ID == (obj as KLADRNode).ID;
            }
            // Any other object, null included, falls back to reference equality, which returns
            // false here.
            return base.Equals(obj);
        }

        /// <summary>
        /// Переопределение в паре с переопределением Equals
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        public override string ToString()
        {
            // ID 0 marks the root, matching the ID of Empty.
            if (ID == 0L)
            {
                return "[ROOT]";
            }

            if (string.IsNullOrEmpty(Name))
            {
                return ID.ToString();
            }

            // Level 1 items are printed without a prefix even when one is set.
            if (string.IsNullOrEmpty(Prefix) || Level == 1)
            {
                return String.Format("{0}: {1}", ID, Name);
            }
            return String.Format("{0}: {1} {2}", ID, Prefix, Name);
        }

        #endregion

        #region Static

        /// <summary>
        /// Создает новый узел KLADR
        /// </summary>
        /// <returns></returns>
        public static KLADRNode Create()
        {
            // Unlike the parameterless constructor, this starts with an empty Children list, so
            // children can be added straight away.
            return new KLADRNode()
            {
                Children = new List<KLADRNode>()
            };
        }

        /// <summary>
        /// Находит код региона для указанного элемента иерархии
        /// </summary>
        /// <param name="id">Узел</param>
        public static long GetRegionID(long id)
        {
            // код субъекта РФ
            // 01-99 + «00» — Для субъектов Российской Федерации: в случае, если код расширения нулевой, код субъекта Российской Федерации в соответствующих разделах справочника устанавливается из раздела (2 "Субъекты Российской Федерации") настоящего документа;
            if (id < 100)
            {
                // Codes below 100 are already a region code and are returned as they are.
                return id;
            }

            // код района
            // 01-99  + «000» — Для внутригородских районов субъектов Российской федерации (городов федерального значения Москва, Санкт-Петербург, Севастополь);
            id = id / 100000000000;
            // Each step removes lower digit groups and stops once two digits or fewer remain; for
            // example 5000000000000 / 100000000000 = 50.
            if (id < 100)
            {
                return id;
            }

            // код города
            // 01-99 + «000» — Для городов республиканского подчинения, районов в составе субъектов Российской Федерации
            id = id / 10000;
            // Each later division only runs while the value still has three or more digits.
            if (id < 100)
            {
                return id;
            }

            // код населенного пункта
            // 001-999 — Для населенных пунктов районов субъектов Российской Федерации;
            id = id / 100;
            if (id < 100)
            {
                return id;
            }

            // код улицы
            // 0001-9999 — Для элементов улично-дорожной сети населенных пунктов
            id = id / 10000;
            // The last step returns the quotient even if it is 100 or more.
            return id;
        }
        
        #endregion

        public static KLADRNode Empty
        {
            get { return _empty; }
        }

        public int CompareTo(object obj)
        {
            if (obj is KLADRNode)
            {
                return this.CompareTo(obj as KLADRNode);
            }

            // A non-node, including null, always sorts before this node.
            return -1;
        }

        public int CompareTo(KLADRNode other)
        {
            // Nodes are ordered by Name using the current culture, unlike Equals, which compares
            // by ID; a null other throws.
            return string.Compare(this.Name, other.Name);
        }
    }
}
