/*
 * Fills and keeps in step two side-by-side tree views that compare a pair of domOptfile objects.
 * Update stores the pair and runs UpdateInternal on the background worker. That pass clears both
 * models and, through the Initialise* methods and AddNodes, builds mirrored node pairs linked by
 * OppositeNode and tagged with the compared objects. The Update* and RemoveNode methods later
 * rebuild or prune a single section by finding its node through that tag. Handlers wired in the
 * constructor mirror selection, expand state and scroll position from one tree to the other and
 * raise NodeSelected and ElementEdit, while BeforeTreeNodeDraw colours rows that differ.
 */
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.TreeView;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.OptfileComparer;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;
using Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    // Класс, отвечающий за обновление экраннного представления списка отличий
    public class guiComparerTreeController : uicAsyncProviderBase
    {
        /// <summary>
        /// Index 1 is the left tree and shows the first file; index 2 is the right tree and shows
        /// the second file. Every handler of one tree acts on the other, so the two fields are
        /// always used together.
        /// </summary>
        private guiComparerTree m_treeView1,
                                   m_treeView2;
        /// <summary>
        /// The models are kept in their own fields because Update detaches them from the views
        /// before a fill and OnRunWorkerCompleted attaches them again. They stay null if the views'
        /// Model is not a TreeModel.
        /// </summary>
        private TreeModel      m_treeModel1,
                               m_treeModel2;
        /// <summary>
        /// This is handed to every node created here, through the guiComparerNodeSimple,
        /// guiComparerNodeListItem and guiComparerNodeDomObject constructors.
        /// </summary>
        private domComparerApplication m_application;
        /// <summary>
        /// This is the pair on screen. It is written only in Update, and only when no fill is
        /// running. It is then read by UpdateInternal, the Initialise* methods and the Update*
        /// methods.
        /// </summary>
        private domOptfile m_optFile1,
                            m_optFile2;
        // The pair that came while a fill was running; it is filled when that run has completed.
        private domComparisonTuple<domOptfile> m_pendingFiles;
        // Величина шага прогрессора (увеличения прогрессоной полосы)
		private float      m_progressStep;
        /// <summary>
        /// A single brush is reused by every BeforeTreeNodeDraw call. Its Color is reassigned just
        /// before each FillRectangle, so no colour carries over from one row to the next.
        /// </summary>
        private SolidBrush m_fillRectBrush = new SolidBrush(Color.FromKnownColor(KnownColor.Window));

        #region Creation
        // Конструктор
        public guiComparerTreeController(guiComparerTree a_tree1, guiComparerTree a_tree2, domComparerApplication a_application)
        {
            // The tree controls are stored before any handler is attached, because every handler
            // below reads both m_treeView1 and m_treeView2.
            m_application = a_application;
            m_treeView1 = a_tree1;
            m_treeView2 = a_tree2;
            m_treeView1.NameOpposite = "Right";
            m_treeView2.NameOpposite = "Left";
            // The models are taken from the views here, while the views still hold them. The same
            // objects are later reattached in OnRunWorkerCompleted after Update has set the views'
            // Model to null.
            m_treeModel1 = m_treeView1.Model as TreeModel;
            m_treeModel2 = m_treeView2.Model as TreeModel;
            // Both trees share one draw handler because it reads only the state of the node being
            // drawn, not which tree it sits in.
            m_treeView1.BeforeItemDraw += BeforeTreeNodeDraw;
            m_treeView2.BeforeItemDraw += BeforeTreeNodeDraw;
            // A double-click raises ElementEdit with the EditObject of the selected node. AddNodes
            // gives both nodes of a pair the same EditObject, so double-clicking either side of a
            // pair yields the same object.
            m_treeView1.NodeMouseDoubleClick += delegate(object sender, TreeNodeAdvMouseEventArgs args)
            {
                // Элемент в первом дереве (слева) был выбран
                if (m_treeView1.SelectedNode != null)
                {
                    OnElementEdit((m_treeView1.SelectedNode.Tag as guiComparerNodeBase).EditObject);
                }
            };
            m_treeView2.NodeMouseDoubleClick += delegate(object sender, TreeNodeAdvMouseEventArgs args)
            {
                // Элемент во втором дереве (справа) был выбран
                if (m_treeView2.SelectedNode != null)
                {
                    OnElementEdit((m_treeView2.SelectedNode.Tag as guiComparerNodeBase).EditObject);
                }
            };
            // Enter works like a double-click. KeyData includes modifier keys, so a combination
            // such as Shift+Enter does not match Keys.Enter and is ignored here.
            m_treeView1.KeyDown += delegate(object sender, KeyEventArgs args)
            {
                // Элемент в первом дереве (слева) был выбран (с клавиатуры)
                if (args.KeyData == Keys.Enter)
                {
                    if (m_treeView1.SelectedNode != null)
                        OnElementEdit((m_treeView1.SelectedNode.Tag as guiComparerNodeBase).EditObject);
                }
            };
            m_treeView2.KeyDown += delegate(object sender, KeyEventArgs args)
            {
                // Элемент во втором дереве (справа) был выбран (с клавиатуры)
                if (args.KeyData == Keys.Enter)
                {
                    if (m_treeView2.SelectedNode != null)
                        OnElementEdit((m_treeView2.SelectedNode.Tag as guiComparerNodeBase).EditObject);
                }
            };
            // Setting the right bar's Value raises the right bar's own ValueChanged, and the
            // mirror handler then runs. The inequality test ends that echo once both values match.
            // Math.Min keeps the value within the other bar's Maximum. For example, if the left
            // bar moves to 120 and the right Maximum is 100, the right bar is set to 100. Its
            // handler then pulls the left bar back to Min(100, left Maximum).
            m_treeView1.VScrollBar.ValueChanged += delegate(object sender, EventArgs args)
            {
                // Синхронизация вертикального положения ползунка полосы прокрутки обоих деревьев
                if (m_treeView1.VScrollBar.Value != m_treeView2.VScrollBar.Value)
                {
                    m_treeView2.VScrollBar.Value = Math.Min(m_treeView1.VScrollBar.Value, m_treeView2.VScrollBar.Maximum);
                    // Focus returns to the tree the user scrolled. This matters because
                    // OnSelectionChanged acts only for the focused tree.
                    m_treeView1.Focus();
                }
            };
            m_treeView1.HScrollBar.ValueChanged += delegate(object sender, EventArgs args)
            {
                // Синхронизация горизонтального положения ползунка полосы прокрутки обоих деревьев
                if (m_treeView1.HScrollBar.Value != m_treeView2.HScrollBar.Value)
                {
                    m_treeView2.HScrollBar.Value = Math.Min(m_treeView1.HScrollBar.Value, m_treeView2.HScrollBar.Maximum);
                    m_treeView1.Focus();
                }
            };
            m_treeView2.VScrollBar.ValueChanged += delegate(object sender, EventArgs args)
            {
                // Синхронизация вертикального положения ползунка полосы прокрутки обоих деревьев
                if (m_treeView1.VScrollBar.Value != m_treeView2.VScrollBar.Value)
                {
                    m_treeView1.VScrollBar.Value = Math.Min(m_treeView2.VScrollBar.Value, m_treeView1.VScrollBar.Maximum);
                    m_treeView2.Focus();
                }
            };
            m_treeView2.HScrollBar.ValueChanged += delegate(object sender, EventArgs args)
            {
                // Синхронизация горизонтального положения ползунка полосы прокрутки обоих деревьев
                if (m_treeView1.HScrollBar.Value != m_treeView2.HScrollBar.Value)
                {
                    m_treeView1.HScrollBar.Value = Math.Min(m_treeView2.HScrollBar.Value, m_treeView1.HScrollBar.Maximum);
                    m_treeView2.Focus();
                }
            };
            // The tree that raised the event is passed first, followed by the tree and model to
            // update. The handler on the right tree passes the same arguments in the opposite
            // order.
            m_treeView1.SelectionChanged += delegate(object sender, uicTreeViewEventArgs args)
            {
                // Узел в первом дереве (слева) был выбран
                OnSelectionChanged(args.Node, m_treeView1, m_treeView2, m_treeModel2);
            };
            m_treeView2.SelectionChanged += delegate(object sender, uicTreeViewEventArgs args)
            {
                // Узел во втором дереве (справа) был выбран
                OnSelectionChanged(args.Node, m_treeView2, m_treeView1, m_treeModel1);
            };
            // Expanded and Collapsed share SynchronizeNodeExpand because it copies IsExpanded from
            // the source node rather than toggling, so one helper serves both directions.
            m_treeView1.Expanded += delegate(object sender, uicTreeViewEventArgs args)
            {
                // Элемент в первом дереве (слева) был раскрыт
                SynchronizeNodeExpand(args.Node, m_treeView2, m_treeModel2);
            };
            m_treeView1.Collapsed += delegate(object sender, uicTreeViewEventArgs args)
            {
                // Элемент в первом дереве (слева) был свёрнут
                SynchronizeNodeExpand(args.Node, m_treeView2, m_treeModel2);
            };
            m_treeView2.Expanded += delegate(object sender, uicTreeViewEventArgs args)
            {
                // Элемент во втором дереве (справа) был раскрыт
                SynchronizeNodeExpand(args.Node, m_treeView1, m_treeModel1);
            };
            m_treeView2.Collapsed += delegate(object sender, uicTreeViewEventArgs args)
            {
                // Элемент во втором дереве (справа) был свёрнут
                SynchronizeNodeExpand(args.Node, m_treeView1, m_treeModel1);
            };
        }
        #endregion Creation

        #region Access to implementation
        // Обработчик события выбора узла в дереве
        public void OnSelectionChanged(TreeNodeAdv a_node_to_synch, 
            guiComparerTree a_treeViewFirst,
            guiComparerTree a_treeViewSecond, 
            TreeModel a_treeModelSecond)
        {
            // Only the focused tree drives synchronisation. If changing the selection in the other
            // tree raises that tree's SelectionChanged, the handler stops at this test because the
            // other tree is not focused, so the change does not echo back.
            if (a_treeViewFirst.Focused && a_node_to_synch != null)
            {
                SynchronizeNodeSelection(a_node_to_synch, a_treeViewFirst, a_treeViewSecond, a_treeModelSecond);
                // NodeSelected is raised only when the node sits on the same row as the tree's
                // current node. It then reports whatever is selected in both trees at that moment,
                // not just this node.
                if (a_node_to_synch.Row == a_treeViewFirst.CurrentNode.Row)
                {
                    OnNodeSelected(FistSelectedObject, SecondSelectedObject);
                }
            }
        }

        /// <summary>
        /// This finds the partner of a_firstNode in the other tree and copies its selected state.
        /// It then makes that partner the current node there and copies SelectionStart, so a range
        /// selection starts on the same screen row in both trees.
        /// </summary>
        private void SynchronizeNodeSelection(TreeNodeAdv a_firstNode, guiComparerTree a_firstTree, guiComparerTree a_secondTree, TreeModel a_secondModel)
        {
            guiComparerNodeBase l_firstNodeBase = (a_firstNode.Tag as guiComparerNodeBase);
            // The partner is located through the model path of OppositeNode, which AddNodes or
            // UpdateInternal linked when the pair was created.
            TreeNodeAdv l_node = a_secondTree.FindNode(a_secondModel.GetPath(l_firstNodeBase.OppositeNode));
            l_node.IsSelected = a_firstNode.IsSelected;
            // Раскроем тот элемент в дереве, который выделен
            a_secondTree.ManualSetCurrentNode(l_node);
            // Обновление указателя на экранную строку, с которой начинается выделение
            a_secondTree.SelectionStart = a_firstTree.SelectionStart;
        }
        #endregion Access to implementation

        #region Service
        /// <summary>выбранный объект в левом представлении дерева</summary>
        public IWrapper FistSelectedObject
        {
            get
            {
                // A null SelectedNode gives null. Otherwise the result is the PropertyObject of
                // the node behind the selection, which AddNodes fills through SetPropertyObject.
                return m_treeView1.SelectedNode == null ? null : (m_treeView1.SelectedNode.Tag as guiComparerNodeBase).PropertyObject;
            }
        }
        /// <summary>выбранный объект в правом представлении дерева</summary>
        public IWrapper SecondSelectedObject
        {
            get
            {
                // This mirrors FistSelectedObject for the right tree.
                return m_treeView2.SelectedNode == null ? null : (m_treeView2.SelectedNode.Tag as guiComparerNodeBase).PropertyObject;
            }
        }

        /// <summary>Событие "Элемент был выбран"</summary>
        public event ParameterizedEventHandler<domComparisonTuple<IWrapper>> NodeSelected;
        /// <summary>Событие "Элемент был выбран"</summary>
        protected void OnNodeSelected(IWrapper a_obj1, IWrapper a_obj2)
        {
            if (NodeSelected != null)
            {
                // The left and right objects travel together in one domComparisonTuple, with First
                // for the left tree and Second for the right tree. Either may be null when nothing
                // is selected on that side.
                NodeSelected(this, new uicParameterizedEventArgs<domComparisonTuple<IWrapper>>(new domComparisonTuple<IWrapper>(a_obj1, a_obj2)));
            }
        }
        /// <summary>Событие "Запущено редактирование элемента"</summary>
        public event ParameterizedEventHandler<IAcceptor<IComparisonTupleVisitor>> ElementEdit;
        /// <summary>Событие "Запущено редактирование элемента"</summary>
        protected void OnElementEdit(IAcceptor<IComparisonTupleVisitor> a_obj)
        {
            // The argument is whatever EditObject the node carries. Sections built with a null
            // creator, such as parameters and formats, pass null here.
            if (ElementEdit != null) ElementEdit(this, new uicParameterizedEventArgs<IAcceptor<IComparisonTupleVisitor>>(a_obj));
        }

        ///<summary>Вернуть treeView на начальное состояние</summary>
        public override void Clear()
        {
            // All nodes are removed, the roots included. UpdateInternal calls this before
            // building, so every fill starts from empty models.
            if (m_treeModel1 != null) m_treeModel1.Nodes.Clear();
            if (m_treeModel2 != null) m_treeModel2.Nodes.Clear();
        }
        #endregion Service

        #region Processing domain
        /// <summary>приостановить вывод на экран для повышения производительности</summary>
        void BeginUpdate()
        {
            // BeginUpdate runs from OnDoWork, and EndUpdate runs from OnRunWorkerCompleted. The
            // two calls bracket the whole fill, so drawing stays suspended until the models are
            // reattached.
            if (m_treeView1 != null) m_treeView1.BeginUpdate();
            if (m_treeView2 != null) m_treeView2.BeginUpdate();
        }

        /// <summary>возобновить вывод на экран</summary>
        void EndUpdate()
        {
            if (m_treeView1 != null) m_treeView1.EndUpdate();
            if (m_treeView2 != null) m_treeView2.EndUpdate();
        }

        /// <summary>Заполнить деревья в соответствии с данными из domOptfile</summary>
        /// <param name="domOptfile">Оптфайл</param>
        public void Update(domOptfile a_optFile1, domOptfile a_optFile2)
        {
            // While a fill is running, it is cancelled and the new pair waits, so a run keeps the
            // files it started with.
            if (IsBusy)
            {
                // Cancel is called before the pair is stored, because the Cancel override clears
                // m_pendingFiles. Storing the pair first would drop it. Only the latest pair
                // waits: a third call during the same run overwrites the second.
                Cancel();
                m_pendingFiles = new domComparisonTuple<domOptfile>(a_optFile1, a_optFile2);
                return;
            }
            // The files change only when no fill is running. A fill in progress therefore keeps
            // reading the pair it started with.
            m_optFile1 = a_optFile1;
            m_optFile2 = a_optFile2;
            // Предварительно отсоединяем тразы, дабы избежать их обновления на экране
            // при синхронизации вертикального положения ползунка полос прокрутки
            m_treeView1.Model = null;
            m_treeView2.Model = null;
            // UpdateInternal is given to the worker as the argument of RunWorkerAsync.
            m_backgroundWorker.RunWorkerAsync(new EmptyDelegate(UpdateInternal));
        }

        public override void Cancel()
        {
            // A pair waiting for the running fill is dropped with it.
            m_pendingFiles = null;
            // Any pair waiting to be filled is cleared first, so a Cancel from outside also drops
            // it, not only the running fill.
            base.Cancel();
        }
        #endregion Processing domain

        #region Event handlers
        /// <summary>Обработчик события DoWork</summary>
        protected override void OnDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Drawing is suspended before the base handler runs, so the trees are not repainted
            // while nodes are being added to the models.
            BeginUpdate();
            base.OnDoWork(sender, e);
        }

        /// <summary>Обработчик события RunWorkerCompleted для BackgroundWorker</summary>
        protected override void OnRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!ContinueWork()) return;
            // Присоединяем модели к визуальным элементам
            m_treeView1.Model = m_treeModel1;
            m_treeView2.Model = m_treeModel2;
            EndUpdate();
            Cursor.Current = Cursors.Default;
            base.OnRunWorkerCompleted(sender, e);
            // The pair that came during the run is filled now.
            domComparisonTuple<domOptfile> l_pending = m_pendingFiles;
            // The pending pair is read and cleared before Update is called. Otherwise the same
            // pair would be found again after the next run. Update is expected to start at once
            // here, since the worker reports no longer busy once its completion handler runs.
            m_pendingFiles = null;
            if (l_pending != null) Update(l_pending.First, l_pending.Second);
        }

        /// <summary>
        /// This is the fill pass. It resets progress and clears both models. It then returns with
        /// empty trees unless both files are set. Otherwise it builds one root per tree, named
        /// after its file, links the two roots as opposites and sets the trees' OptfileNode.
        /// Finally it computes the progress step and adds the sections one after another.
        /// </summary>
        void UpdateInternal()
        {
            // Сбросим прогрессную полоску
			CurrentProgress = 0;
            Clear();
            if (m_optFile1 == null || m_optFile2 == null) return;

            // The wait cursor stays until OnRunWorkerCompleted sets Cursors.Default.
            Cursor.Current = Cursors.WaitCursor;

            // Формирование заголовка дерева
            guiComparerNodeBase l_nodeBase1;
            if (m_optFile1 != null)
            {
                guiComparerNodeSimple l_simpleNode = new guiComparerNodeSimple(m_optFile1.Name, true, m_application);
                l_nodeBase1 = l_simpleNode;
                m_treeModel1.Nodes.Add(l_simpleNode);
            }
            else
            {
                guiComparerNodeSimple l_simpleNode = new guiComparerNodeSimple(string.Empty, true, m_application);
                l_nodeBase1 = l_simpleNode;
                m_treeModel1.Nodes.Add(l_simpleNode); // формируем пустой бэйслайн-файл
            }

            guiComparerNodeBase l_nodeBase2;
            if (m_optFile2 != null)
            {
                guiComparerNodeSimple l_simpleNode = new guiComparerNodeSimple(m_optFile2.Name, false, m_application);
                l_nodeBase2 = l_simpleNode;
                m_treeModel2.Nodes.Add(l_simpleNode);
            }
            else
            {
                guiComparerNodeSimple l_simpleNode = new guiComparerNodeSimple(string.Empty, false, m_application);
                l_nodeBase2 = l_simpleNode;
                m_treeModel2.Nodes.Add(l_simpleNode); // формируем пустой бэйслайн-файл
            }
            // The roots are linked both ways, just as AddNodes links each pair. Selection and
            // expand synchronisation can then reach the root's partner.
            l_nodeBase1.OppositeNode = l_nodeBase2;
            l_nodeBase2.OppositeNode = l_nodeBase1;

            // установка ссылок на корни деревьев
            m_treeView1.OptfileNode = l_nodeBase1;
            m_treeView2.OptfileNode = l_nodeBase2;

            // Установка размера шага прогрессной полоски
            m_progressStep = 100.0f/(m_optFile1.Commands.Count + m_optFile2.Commands.Count +
                                                m_optFile1.Parameters.Count + m_optFile2.Parameters.Count + 
                                                m_optFile1.Structures.Count + m_optFile2.Structures.Count + 
                                                m_optFile1.Tables.Count + m_optFile2.Tables.Count + 150);
            // Each AddNodes call adds m_progressStep. For example, with 10 commands, 20
            // parameters, 5 structures and 5 tables in each file, the sum is 20+40+10+10+150=230.
            // The step is then 100/230≈0.435, doubled to ≈0.87. The divisor counts the items of
            // both files, while one AddNodes call creates a node in each tree.
            m_progressStep *= 2;

            // Конечный вид создаваемого дерева аналогичен "Обозревателю Оптфайла"
            InitialiseSettings(l_nodeBase1, l_nodeBase2);
            // Each Initialise call appends one section pair under the roots. The call order is
            // therefore the order of the sections on screen, starting with settings and ending
            // with script.
            InitialiseCommands(l_nodeBase1, l_nodeBase2);
            InitialiseParameters(l_nodeBase1, l_nodeBase2);
            InitialiseFormats(l_nodeBase1, l_nodeBase2);
            InitialiseStructures(l_nodeBase1, l_nodeBase2);
            InitialiseTables(l_nodeBase1, l_nodeBase2);
            InitialiseTexts(l_nodeBase1, l_nodeBase2);
            InitialiseHelpDocuments(l_nodeBase1, l_nodeBase2);
            InitialiseHelpImages(l_nodeBase1, l_nodeBase2);
            InitialiseScript(l_nodeBase1, l_nodeBase2);

            // Progress is forced to 100 at the end, whatever the accumulated steps reached.
            CurrentProgress = 100;
        }

        /// <summary>
        /// This builds the commands section. The section pair is tagged with both Commands
        /// collections. Four commands fetched by fixed keys are placed around the category nodes:
        /// two before them and two after. Generic commands then go under their category, and user
        /// commands go under the User category node.
        /// </summary>
        private void InitialiseCommands(guiComparerNodeBase a_firstParent, guiComparerNodeBase a_secondParent)
        {
            // If the Commands collection is not the same object on both sides, AddNodes expands
            // the roots when the content differs.
            domComparisonTuple<guiComparerNodeBase> l_commandsTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sCommands, m_optFile2 == null ? null : Strings.sCommands, a_firstParent, a_secondParent,
                m_optFile1.Commands, m_optFile2.Commands);
            // Формируем раздел команд
            AddNodes(m_optFile1 == null ? null : m_optFile1.Commands["PS"].Name,
               m_optFile2 == null ? null : m_optFile2.Commands["PS"].Name,
               l_commandsTuple.First, 
                l_commandsTuple.Second,
                m_optFile1.Commands["PS"],
                m_optFile2.Commands["PS"],
                new domCommandTuple(m_optFile1.Commands["PS"],
                    m_optFile2.Commands["PS"]),
                CreateNodeListItem);
            // Each fixed command becomes a list-item node pair whose edit object is a
            // domCommandTuple of the left and right commands with that key.
            AddNodes(m_optFile1.Commands["TP"].Name,
                m_optFile2.Commands["TP"].Name,
                l_commandsTuple.First,
                l_commandsTuple.Second,
                m_optFile1.Commands["TP"],
                m_optFile2.Commands["TP"],
                new domCommandTuple(m_optFile1.Commands["TP"],
                    m_optFile2.Commands["TP"]),
                CreateNodeListItem);
            // A category gets a node only if its enum field carries DescriptionLocalisedAttribute,
            // and categories keep the factory's CategoryOrder. Generic commands whose category has
            // no node are skipped later by the ContainsKey test in AddGenericItemList.
            SortedList<eCommandCategory, domComparisonTuple<guiComparerNodeBase>> l_categoryNodes = AddCategoryNodes(Dom.Fundamental.domFactory<domCommandFactory>.Instance.CategoryOrder.Where(o =>
                typeof(eCommandCategory).GetField(o.ToString()).GetCustomAttributes(
                    typeof(DescriptionLocalisedAttribute), false).Length > 0),
                l_commandsTuple);
            AddNodes(m_optFile1 == null ? null : m_optFile1.Commands["TE"].Name,
                m_optFile2 == null ? null : m_optFile2.Commands["TE"].Name,
                l_commandsTuple.First,
                l_commandsTuple.Second,
                m_optFile1.Commands["TE"],
                m_optFile2.Commands["TE"],
                new domCommandTuple(m_optFile1.Commands["TE"],
                    m_optFile2.Commands["TE"]),
                CreateNodeListItem);
            AddNodes(m_optFile1 == null ? null : m_optFile1.Commands["PE"].Name,
                m_optFile2 == null ? null : m_optFile2.Commands["PE"].Name,
                l_commandsTuple.First,
                l_commandsTuple.Second,
                m_optFile1.Commands["PE"],
                m_optFile2.Commands["PE"],
                new domCommandTuple(m_optFile1.Commands["PE"],
                    m_optFile2.Commands["PE"]),
                CreateNodeListItem);

            // Both lists are ordered by Name because AddGenericItemList pairs items by position.
            // The same order on both sides lines matching names up.
            AddGenericItemList(m_optFile1 == null ? null : m_optFile1.Commands.Generic.OrderBy(o => o.Name),
                               m_optFile2 == null ? null : m_optFile2.Commands.Generic.OrderBy(o => o.Name),
                               l_categoryNodes,
                               CreateCommandTuple);
            // User must be one of the categories that passed the filter above, because the
            // SortedList indexer throws KeyNotFoundException for a missing key.
            AddUserItemList(m_optFile1 == null ? null : m_optFile1.Commands.User.OrderBy(o => o.Name),
                            m_optFile2 == null ? null : m_optFile2.Commands.User.OrderBy(o => o.Name),
                            l_categoryNodes[eCommandCategory.User].First,
                            l_categoryNodes[eCommandCategory.User].Second,
                            CreateCommandTuple);
        }

        /// <summary>
        /// These helpers are passed as ComparisonTuplesCreator delegates. Each call builds the
        /// tuple of one left and right item, and AddNodes stores it as the EditObject of both
        /// nodes.
        /// </summary>
        IAcceptor<IComparisonTupleVisitor> CreateCommandTuple(domCommandBase a_first, domCommandBase a_second)
        {
            return new domCommandTuple(a_first, a_second);
        }

        IAcceptor<IComparisonTupleVisitor> CreateStructureTuple(domStructure a_first, domStructure a_second)
        {
            return new domStructureTuple(a_first, a_second);
        }

        IAcceptor<IComparisonTupleVisitor> CreateTableTuple(domTable a_first, domTable a_second)
        {
            return new domTableTuple(a_first, a_second);
        }

        IAcceptor<IComparisonTupleVisitor> CreateTextTuple(domText a_first, domText a_second)
        {
            return new domTextTuple(a_first, a_second);
        }

        IAcceptor<IComparisonTupleVisitor> CreateHelpDocumentTuple(domHelpDocument a_first, domHelpDocument a_second)
        {
            return new domHelpDocumentTuple(a_first, a_second);
        }

        IAcceptor<IComparisonTupleVisitor> CreateHelpImageTuple(domHelpImage a_first, domHelpImage a_second)
        {
            return new domHelpImageTuple(a_first, a_second);
        }

        /// <summary>Устранение ошибки, когда домены по-разному создают локализованное имя для группы команд (категории)</summary>
        protected SortedList<Category, domComparisonTuple<guiComparerNodeBase>> AddCategoryNodes<Category>(
            IEnumerable<Category> a_categories,
            domComparisonTuple<guiComparerNodeBase> a_parents)
        {
            // One node pair is added per category, and both sides are tagged with the category
            // value itself. UpdateCommands and UpdateParameters later rely on that tag when they
            // call GetNodeByTag(category). Both labels come from the same GetCategoryName call, so
            // they match. A repeated category makes SortedList.Add throw ArgumentException.
            SortedList<Category, domComparisonTuple<guiComparerNodeBase>> l_categoryNodes = new SortedList<Category,domComparisonTuple<guiComparerNodeBase>>();
            foreach (Category l_category in a_categories)
            {
                l_categoryNodes.Add(
                    l_category,
                    AddNodes(m_optFile1 == null ? null : GetCategoryName(l_category), m_optFile2 == null ? null : GetCategoryName(l_category),
                               a_parents.First, a_parents.Second, l_category, l_category));
            }
            return l_categoryNodes;
        }

        /// <summary>
        /// The label is read from the enum member's DescriptionLocalisedAttribute through
        /// domEnumConverterBase. Because the method is virtual, a derived controller can supply
        /// other category labels.
        /// </summary>
        protected virtual string GetCategoryName<Category>(Category a_category)
        {
            return Dom.Fundamental.domEnumConverterBase<Dom.Fundamental.DescriptionLocalisedAttribute>.GetString(
                typeof(Category), a_category);
        }

        /// <summary>
        /// Parameters follow the same pattern as commands but without fixed items and without edit
        /// objects. The section nodes carry no tag objects, and parameter nodes get a null
        /// EditObject.
        /// </summary>
        private void InitialiseParameters(guiComparerNodeBase a_firstParent, guiComparerNodeBase a_secondParent)
        {
            domComparisonTuple<guiComparerNodeBase> l_parametersTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sParameters, m_optFile2 == null ? null : Strings.sParameters, a_firstParent, a_secondParent);
            SortedList<eParameterCategory, domComparisonTuple<guiComparerNodeBase>> l_categoryNodes = AddCategoryNodes(Dom.Fundamental.domFactory<domParameterFactory>.Instance.CategoryOrder.Where(o =>
                typeof(eParameterCategory).GetField(o.ToString()).GetCustomAttributes(
                    typeof(DescriptionLocalisedAttribute), false).Length > 0),
                l_parametersTuple);
            AddGenericItemList(m_optFile1 == null ? null : m_optFile1.Parameters.Generic.OrderBy(o => o.Name),
                               m_optFile2 == null ? null : m_optFile2.Parameters.Generic.OrderBy(o => o.Name),
                               l_categoryNodes,
                               null);
            AddUserItemList(m_optFile1 == null ? null : m_optFile1.Parameters.User.OrderBy(o => o.Name),
                            m_optFile2 == null ? null : m_optFile2.Parameters.User.OrderBy(o => o.Name),
                            l_categoryNodes[eParameterCategory.User].First,
                            l_categoryNodes[eParameterCategory.User].Second,
                            null);
        }

        /// <summary>Обновление кинематики в дереве</summary>
        public void UpdateKinematics()
        {
            // Both kinematics nodes are looked up by their current tag. If one side is not found,
            // it is taken as the opposite of the node that was found. Both nodes are then
            // re-tagged and given the current Kinematics objects as their property objects.
            guiComparerNodeBase l_node1 = m_treeView1.GetNodeByTag(m_optFile1.Kinematics);
            guiComparerNodeBase l_node2 = m_treeView2.GetNodeByTag(m_optFile2.Kinematics);
            if (l_node1 == null)
                l_node1 = l_node2.OppositeNode;
            else if (l_node2 == null)
                l_node2 = l_node1.OppositeNode;
            l_node1.Tag = m_optFile1.Kinematics;
            l_node2.Tag = m_optFile2.Kinematics;
            l_node1.SetPropertyObject(m_optFile1.Kinematics);
            l_node2.SetPropertyObject(m_optFile2.Kinematics);
        }

        /// <summary>Обновление конкретной комнды в дереве</summary>
        public void UpdateCommands(object a_cmd)
        {
            // визуальная синхронизация деревьев
            int l_vscroll1 = m_treeView1.VScrollValue;
            // The vertical scroll positions are saved so they can be restored after the section is
            // rebuilt. Clearing and re-adding nodes would otherwise move the view.
            int l_vscroll2 = m_treeView2.VScrollValue;

            // a_cmd must be a domCommandBase. Only its Category is used, and it selects the
            // category node that is rebuilt.
            eCommandCategory l_category = (a_cmd as domCommandBase).Category;
            guiComparerNodeBase l_cmdNode1 = m_treeView1.GetNodeByTag(l_category);
            guiComparerNodeBase l_cmdNode2 = m_treeView2.GetNodeByTag(l_category);
            l_cmdNode1.Nodes.Clear();
            l_cmdNode2.Nodes.Clear();
            // The whole category is refilled from Commands.Values filtered by Category and ordered
            // by Name. The pairing comes from domSequenceComparor rather than from position, so
            // generic and user commands of that category are rebuilt the same way.
            AddUserItemList(m_optFile1.Commands.Values.Where(o => o.Category == l_category).OrderBy(o => o.Name),
                            m_optFile2.Commands.Values.Where(o => o.Category == l_category).OrderBy(o => o.Name),
                            l_cmdNode1,
                            l_cmdNode2,
                            CreateCommandTuple);

            // визуальная синхронизация деревьев
            m_treeView1.VScrollValue = l_vscroll1;
            m_treeView2.VScrollValue = l_vscroll2;
        }

        /// <summary>Обновление конкретного параметра в дереве</summary>
        public void UpdateParameters(object a_param)
        {
            // визуальная синхронизация деревьев
            int l_vscroll1 = m_treeView1.VScrollValue;
            int l_vscroll2 = m_treeView2.VScrollValue;

            // a_param must be a domParameterBase. Its Category selects the category node whose
            // children are replaced.
            eParameterCategory l_category = (a_param as domParameterBase).Category;
            guiComparerNodeBase l_paramNode1 = m_treeView1.GetNodeByTag(l_category);
            guiComparerNodeBase l_paramNode2 = m_treeView2.GetNodeByTag(l_category);
            l_paramNode1.Nodes.Clear();
            l_paramNode2.Nodes.Clear();
            // Parameters are rebuilt without a creator, so the new nodes, like those from
            // InitialiseParameters, carry no EditObject.
            AddUserItemList(m_optFile1.Parameters.Values.Where(o => o.Category == l_category).OrderBy(o => o.Name),
                            m_optFile2.Parameters.Values.Where(o => o.Category == l_category).OrderBy(o => o.Name),
                            l_paramNode1,
                            l_paramNode2,
                            null);

            // визуальная синхронизация деревьев
            m_treeView1.VScrollValue = l_vscroll1;
            m_treeView2.VScrollValue = l_vscroll2;
        }


        /// <summary>Обновление раздела форматов в дереве</summary>
        public void UpdateFormats()
        {
            // визуальная синхронизация деревьев
            int l_vscroll1 = m_treeView1.VScrollValue, l_vscroll2 = m_treeView2.VScrollValue;

            // обновляем узел "формат"
            guiComparerNodeBase l_node1 = m_treeView1.GetNodeByTag(m_optFile1.Formats);
            // The formats section is found through its tag, the Formats collection that
            // InitialiseFormats gave it. If the tag is not found there is no node here.
            guiComparerNodeBase l_node2 = m_treeView2.GetNodeByTag(m_optFile2.Formats);
            l_node1.Nodes.Clear();
            l_node2.Nodes.Clear();
            // On rebuild the formats are ordered by Name. InitialiseFormats instead takes
            // Formats.ByName.Values as that collection yields them.
            AddUserItemList(m_optFile1.Formats.Values.OrderBy(o => o.Name),
                            m_optFile2.Formats.Values.OrderBy(o => o.Name),
                            l_node1,
                            l_node2,
                            null);

            // визуальная синхронизация деревьев
            m_treeView1.VScrollValue = l_vscroll1;
            m_treeView2.VScrollValue = l_vscroll2;
        }

        /// <summary>Обновление раздела таблиц в дереве</summary>
        public void UpdateTables()
        {
            // визуальная синхронизация деревьев
            int l_vscroll1 = m_treeView1.VScrollValue;
            int l_vscroll2 = m_treeView2.VScrollValue;

            // обновляем узел "Таблицы"
            guiComparerNodeBase l_node1 = m_treeView1.GetNodeByTag(m_optFile1.Tables);
            // The lookup relies on the Tables tag set by InitialiseTables. The rebuilt nodes get
            // domTableTuple edit objects, as in the initial fill.
            guiComparerNodeBase l_node2 = m_treeView2.GetNodeByTag(m_optFile2.Tables);
            l_node1.Nodes.Clear();
            l_node2.Nodes.Clear();
            AddUserItemList(m_optFile1.Tables.Values.OrderBy(o => o.Name),
                            m_optFile2.Tables.Values.OrderBy(o => o.Name),
                            l_node1,
                            l_node2,
                            CreateTableTuple);

            // визуальная синхронизация деревьев
            m_treeView1.VScrollValue = l_vscroll1;
            m_treeView2.VScrollValue = l_vscroll2;
        }

        /// <summary>Обновление раздела структур в дереве</summary>
        public void UpdateStructures()
        {
            // визуальная синхронизация деревьев
            int l_vscroll1 = m_treeView1.VScrollValue;
            int l_vscroll2 = m_treeView2.VScrollValue;

            // обновляем узел "Структуры"
            guiComparerNodeBase l_node1 = m_treeView1.GetNodeByTag(m_optFile1.Structures);
            // The lookup relies on the Structures tag set by InitialiseStructures. The rebuilt
            // nodes get domStructureTuple edit objects.
            guiComparerNodeBase l_node2 = m_treeView2.GetNodeByTag(m_optFile2.Structures);
            l_node1.Nodes.Clear();
            l_node2.Nodes.Clear();
            AddUserItemList(m_optFile1.Structures.Values.OrderBy(o => o.Name),
                            m_optFile2.Structures.Values.OrderBy(o => o.Name),
                            l_node1,
                            l_node2,
                            CreateStructureTuple);

            // визуальная синхронизация деревьев
            m_treeView1.VScrollValue = l_vscroll1;
            m_treeView2.VScrollValue = l_vscroll2;
        }

        /// <summary>Обновление раздела скрипта в дереве</summary>
        public void UpdateScript()
        {
            // визуальная синхронизация деревьев
            int l_vscroll1 = m_treeView1.VScrollValue;
            int l_vscroll2 = m_treeView2.VScrollValue;

            // обновляем узел "Скрипт"
            guiComparerNodeBase l_node1 = m_treeView1.GetNodeByTag(m_optFile1.Script);
            // The script node was tagged with the Script objects in InitialiseScript. The rebuild
            // labels functions by Name through AddUserItemList, whereas InitialiseScript labels
            // them by Id.
            guiComparerNodeBase l_node2 = m_treeView2.GetNodeByTag(m_optFile2.Script);
            l_node1.Nodes.Clear();
            l_node2.Nodes.Clear();
            AddUserItemList(m_optFile1.Script.Functions.Values.OrderBy(o => o.Name),
                            m_optFile2.Script.Functions.Values.OrderBy(o => o.Name),
                            l_node1,
                            l_node2,
                            null);

            // визуальная синхронизация деревьев
            m_treeView1.VScrollValue = l_vscroll1;
            m_treeView2.VScrollValue = l_vscroll2;
        }

        /// <summary>Обновление раздела сообщений в дереве</summary>
        public void UpdateText()
        {
            // визуальная синхронизация деревьев
            int l_vscroll1 = m_treeView1.VScrollValue;
            int l_vscroll2 = m_treeView2.VScrollValue;

            // обновляем узел "Тексты"
            guiComparerNodeBase l_node1 = m_treeView1.GetNodeByTag(m_optFile1.Texts);
            // The lookup relies on the Texts tag set by InitialiseTexts. Rebuilt nodes get
            // domTextTuple edit objects.
            guiComparerNodeBase l_node2 = m_treeView2.GetNodeByTag(m_optFile2.Texts);
            l_node1.Nodes.Clear();
            l_node2.Nodes.Clear();
            AddUserItemList(m_optFile1.Texts.Values.OrderBy(o => o.Name),
                            m_optFile2.Texts.Values.OrderBy(o => o.Name),
                            l_node1,
                            l_node2,
                            CreateTextTuple);

            // визуальная синхронизация деревьев
            m_treeView1.VScrollValue = l_vscroll1;
            m_treeView2.VScrollValue = l_vscroll2;
        }

        /// <summary>Обновление документов помощи в дереве</summary>
        public void UpdateHelpDocument()
        {
            // визуальная синхронизация деревьев
            int l_vscroll1 = m_treeView1.VScrollValue;
            int l_vscroll2 = m_treeView2.VScrollValue;

            // обновляем узел "Документы помощи"
            guiComparerNodeBase l_node1 = m_treeView1.GetNodeByTag(m_optFile1.HelpDocuments);
            // The lookup relies on the HelpDocuments tag set by InitialiseHelpDocuments. Rebuilt
            // nodes get domHelpDocumentTuple edit objects.
            guiComparerNodeBase l_node2 = m_treeView2.GetNodeByTag(m_optFile2.HelpDocuments);
            l_node1.Nodes.Clear();
            l_node2.Nodes.Clear();
            AddUserItemList(m_optFile1.HelpDocuments.Values.OrderBy(o => o.Name),
                            m_optFile2.HelpDocuments.Values.OrderBy(o => o.Name),
                            l_node1,
                            l_node2,
                            CreateHelpDocumentTuple);

            // визуальная синхронизация деревьев
            m_treeView1.VScrollValue = l_vscroll1;
            m_treeView2.VScrollValue = l_vscroll2;
        }

        /// <summary>Удаление узла из дерева</summary>
        public void RemoveNode(object a_obj)
        {
            // The object is searched first in the left tree and then in the right, so an object
            // present on only one side is still found. If neither tree has it, nothing is removed.
            Node l_node1 = m_treeView1.GetNodeByTag(a_obj);
            if (l_node1 == null)
                l_node1 = m_treeView2.GetNodeByTag(a_obj);
            if (l_node1 == null) return;
            // The partner is removed with the node so both trees keep the same rows. This relies
            // on the OppositeNode link that AddNodes set.
            Node l_node2 = (l_node1 as guiComparerNodeBase).OppositeNode;
            l_node1.Parent.Nodes.Remove(l_node1);
            l_node2.Parent.Nodes.Remove(l_node2);
        }

        /// <summary>Общий метод для расположения в дереве элементов, именованными, типа List&lt;T&gt;</summary>
        protected void AddUserItemList<T>(IEnumerable<T> a_list1, IEnumerable<T> a_list2,
            guiComparerNodeBase a_parentNode1, guiComparerNodeBase a_parentNode2, ComparisonTuplesCreator<T> a_creator)
            where T:class,INamed
        {
            // domSequenceComparor pairs the two lists into tuples in which one side can be null,
            // for an item found on only one side. The missing side then gets a null name and
            // object. ContinueWork is checked for each item, so a cancel stops the loop between
            // items.
            foreach (var l_tuple in domSequenceComparor<T>.Create().CreateComparerSequence(a_list1, a_list2))
            {
                // проверка на запрос на остановку обработки
				if (!ContinueWork()) return;
                T l_visitor = l_tuple.First;
                if (l_visitor == null) l_visitor = l_tuple.Second;
                // A tuple with both sides null adds nothing.
                if (l_visitor != null)
                {
                    AddNodes(l_tuple.First == null ? null : l_tuple.First.Name,
                        l_tuple.Second == null ? null : l_tuple.Second.Name,
                        a_parentNode1, a_parentNode2, l_tuple.First, l_tuple.Second,
                        a_creator == null?null:a_creator(l_tuple.First, l_tuple.Second),
                        CreateNodeListItem);
                }
            }
        }

        protected void AddGenericItemList<T, Category>(IEnumerable<T> a_list1, IEnumerable<T> a_list2,
            SortedList<Category, domComparisonTuple<guiComparerNodeBase>> a_categoryNodes, ComparisonTuplesCreator<T> a_creator)
            where T:domNamedElement<IOptfileVisitor>, ICategorizedElement
        {
            // Items are paired by position, not by name, and the left item's category chooses the
            // parent node for both. The loop ends when either list ends. For example, lists
            // [A,B,C] and [A,B] give the pairs (A,A) and (B,B), and C is not added.
            using (IEnumerator<T> l_enumerator1 = a_list1.GetEnumerator(), l_enumerator2 = a_list2.GetEnumerator())
            {
                while (l_enumerator1.MoveNext() && l_enumerator2.MoveNext())
                {
                    // проверка на запрос на остановку обработки
					if (!ContinueWork()) return;
                    // The cast goes through object because Category is a generic type parameter.
                    // The category must have a node from AddCategoryNodes, otherwise the pair is
                    // skipped.
                    if (a_categoryNodes.ContainsKey((Category)(object)l_enumerator1.Current.Category))
                    {
                        domComparisonTuple<guiComparerNodeBase> l_genericNode = a_categoryNodes[(Category)(object)l_enumerator1.Current.Category];
                        if (l_genericNode != null)
                        {
                            AddNodes(l_enumerator1.Current.Name, l_enumerator2.Current.Name,
                                l_genericNode.First, l_genericNode.Second,
                                l_enumerator1.Current, l_enumerator2.Current,
                                a_creator == null?null:a_creator(l_enumerator1.Current, l_enumerator2.Current),
                                CreateNodeListItem);
                        }
                    }
                }
            }
        }
        #endregion Processing specific for domain node content

        #region Private routines
        /// <summary>Инициализация раздела форматов дерева объектов Оптфайла</summary>
        /// <param name="a_firstParent">Самый верхний родительский узел для первого дерева</param>
        /// <param name="a_secondParent">Самый верхний родительский узел для второго дерева</param>
        private void InitialiseFormats( guiComparerNodeBase a_firstParent
                                      , guiComparerNodeBase a_secondParent)
        {
            // The section is tagged with the Formats collections so UpdateFormats can find it
            // later.
            domComparisonTuple<guiComparerNodeBase> l_formatsTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sFormats, m_optFile2 == null ? null : Strings.sFormats, a_firstParent, a_secondParent,
                m_optFile1.Formats, m_optFile2.Formats);
            // Формируем раздел форматов
            AddUserItemList(m_optFile1.Formats.ByName.Values,
                m_optFile2.Formats.ByName.Values,
                l_formatsTuple.First,
                l_formatsTuple.Second,
                null);
        }

        ///<summary>Инициализация раздела структур дерева объектов Оптфайла</summary>
        private void InitialiseStructures(guiComparerNodeBase a_firstParent, guiComparerNodeBase a_secondParent)
        {
            // The Structures tag lets UpdateStructures find this section. Each item's edit object
            // is a domStructureTuple.
            domComparisonTuple<guiComparerNodeBase> l_structureTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sStructures, m_optFile2 == null ? null : Strings.sStructures, a_firstParent, a_secondParent,
                m_optFile1.Structures, m_optFile2.Structures);
            AddUserItemList(m_optFile1.Structures.ByName.Values,
                m_optFile2.Structures.ByName.Values,
                l_structureTuple.First,
                l_structureTuple.Second,
                CreateStructureTuple);
        }

        private void InitialiseTables(guiComparerNodeBase a_firstParent, guiComparerNodeBase a_secondParent)
        {
            // The Tables tag lets UpdateTables find this section.
            domComparisonTuple<guiComparerNodeBase> l_tablesTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sTables, m_optFile2 == null ? null : Strings.sTables, a_firstParent, a_secondParent,
                m_optFile1.Tables, m_optFile2.Tables);
            AddUserItemList(m_optFile1.Tables.ByName.Values,
                m_optFile2.Tables.ByName.Values,
                l_tablesTuple.First,
                l_tablesTuple.Second,
                CreateTableTuple);
        }

        /// <summary>Инициализация раздела сообщений дерева объектов Оптфайла</summary>
        private void InitialiseTexts(guiComparerNodeBase a_firstParent, guiComparerNodeBase a_secondParent)
        {
            // The Texts tag lets UpdateText find this section.
            domComparisonTuple<guiComparerNodeBase> l_textsTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sTexts, m_optFile2 == null ? null : Strings.sTexts, a_firstParent, a_secondParent,
                m_optFile1.Texts, m_optFile2.Texts);
            AddUserItemList(m_optFile1.Texts.ByName.Values,
                m_optFile2.Texts.ByName.Values,
                l_textsTuple.First,
                l_textsTuple.Second,
                CreateTextTuple);
        }

        /// <summary>Инициализация раздела документов помощи дерева объектов Оптфайла</summary>
        private void InitialiseHelpDocuments(guiComparerNodeBase a_firstParent, guiComparerNodeBase a_secondParent)
        {
            // The HelpDocuments tag lets UpdateHelpDocument find this section.
            domComparisonTuple<guiComparerNodeBase> l_helpDocumentsTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sHelpDocuments, m_optFile2 == null ? null : Strings.sHelpDocuments, a_firstParent, a_secondParent,
                m_optFile1.HelpDocuments, m_optFile2.HelpDocuments);
            AddUserItemList(m_optFile1.HelpDocuments.ByName.Values,
                m_optFile2.HelpDocuments.ByName.Values,
                l_helpDocumentsTuple.First,
                l_helpDocumentsTuple.Second,
                CreateHelpDocumentTuple);
        }

        /// <summary>Инициализация раздела изображений дерева объектов Оптфайла</summary>
        private void InitialiseHelpImages(guiComparerNodeBase a_firstParent, guiComparerNodeBase a_secondParent)
        {
            // Изображения
            domComparisonTuple<guiComparerNodeBase> l_helpImagesTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sHelpImages, m_optFile2 == null ? null : Strings.sHelpImages, a_firstParent, a_secondParent,
                m_optFile1.HelpImages, m_optFile2.HelpImages);
            // Help images are placed under their section with domHelpImageTuple edit objects. No
            // Update method here rebuilds this section.
            AddUserItemList(m_optFile1.HelpImages.ByName.Values,
                m_optFile2.HelpImages.ByName.Values,
                l_helpImagesTuple.First,
                l_helpImagesTuple.Second,
                CreateHelpImageTuple);
        }

        /// <summary>Инициализация раздела скриптов дерева объектов Оптфайла</summary>
        private void InitialiseScript(guiComparerNodeBase a_firstParent, guiComparerNodeBase a_secondParent)
        {
            // Скрипт
            domComparisonTuple<guiComparerNodeBase> l_scriptTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sScriptFunctions, m_optFile2 == null ? null : Strings.sScriptFunctions, a_firstParent, a_secondParent,
                m_optFile1 == null ? null : m_optFile1.Script,
                m_optFile2 == null ? null : m_optFile2.Script,
                new domScriptTuple(
                    m_optFile1 == null ? null : m_optFile1.Script,
                    m_optFile2 == null ? null : m_optFile2.Script),
                    CreateNodeDomObject);
            // The script section pair was built above with domObject nodes, the Script objects as
            // tags and a domScriptTuple as the edit object. Each function becomes a plain node
            // labelled by its Id, with an empty label on a missing side. These nodes carry no tag,
            // property object or edit object.
            foreach (domComparisonTuple<domFunction> l_tuple in
                domSequenceComparor<domFunction>.Create().CreateComparerSequence(
                m_optFile1 == null ? null : m_optFile1.Script.Functions.Values,
                m_optFile2 == null ? null : m_optFile2.Script.Functions.Values))
            {
                // проверка на запрос на остановку обработки
				if (!ContinueWork()) return;
                AddNodes(l_tuple.First == null ? string.Empty : l_tuple.First.Id, 
                    l_tuple.Second == null ? string.Empty : l_tuple.Second.Id, 
                    l_scriptTuple.First, l_scriptTuple.Second);
            }
        }

        /// <summary>Инициализация раздела настроек дерева объектов Оптфайла</summary>
        private void InitialiseSettings(guiComparerNodeBase a_firstParent, guiComparerNodeBase a_secondParent)
        {
            // The wrappers built from each file supply the settings objects that the nodes below
            // carry as tags and property objects.
            domSettingsWrapper l_originalData1 = new domSettingsWrapper(m_optFile1);
            domSettingsWrapper l_originalData2 = new domSettingsWrapper(m_optFile2);

            // The settings tree is built by reassigning l_settingsTuple and climbing through
            // Parent. Each AddNodes result becomes the parent for the next level.
            domComparisonTuple<guiComparerNodeBase> l_settingsTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sSettings, m_optFile2 == null ? null : Strings.sSettings, a_firstParent, a_secondParent);
            // информация об Оптфайле
            l_settingsTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sInformation, m_optFile2 == null ? null : Strings.sInformation, l_settingsTuple.First, l_settingsTuple.Second);
            // This pair and the revision history pair below both hang under Information.
            AddNodes(
                m_optFile1 == null ? null : Strings.sGeneral, m_optFile2 == null ? null : Strings.sGeneral, l_settingsTuple.First, l_settingsTuple.Second,
                l_originalData1 == null ? null : l_originalData1.Info.General,
                l_originalData2 == null ? null : l_originalData2.Info.General);
            AddNodes(
                m_optFile1 == null ? null : Strings.sRevisionHistory, m_optFile2 == null ? null : Strings.sRevisionHistory, l_settingsTuple.First, l_settingsTuple.Second,
                l_originalData1 == null ? null : l_originalData1.Info.RevisionList.RevisionList,
                l_originalData2 == null ? null : l_originalData2.Info.RevisionList.RevisionList);
            // Passing the Parent of the Information node places Initialisation beside Information,
            // directly under Settings.
            AddNodes(
                m_optFile1 == null ? null : Strings.sInitialisation, m_optFile2 == null ? null : Strings.sInitialisation, 
                (l_settingsTuple.First as guiComparerNodeBase).Parent as guiComparerNodeBase, // раздел "Информация об Оптфайле" и раздел "Инициализация" - на одном уровне
                (l_settingsTuple.Second as guiComparerNodeBase).Parent as guiComparerNodeBase,
                l_originalData1 == null ? null : l_originalData1.Initialisation,
                l_originalData2 == null ? null : l_originalData2.Initialisation);

            // Программа NC
            l_settingsTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sProgramGeneration, m_optFile2 == null ? null : Strings.sProgramGeneration, 
                (l_settingsTuple.First as guiComparerNodeBase).Parent as guiComparerNodeBase, 
                (l_settingsTuple.Second as guiComparerNodeBase).Parent as guiComparerNodeBase);
            // l_settingsTuple now holds the ProgramGeneration pair. General, feed rates and arcs
            // are added under it.
            AddNodes(
                m_optFile1 == null ? null : Strings.sGeneral, m_optFile2 == null ? null : Strings.sGeneral, l_settingsTuple.First, l_settingsTuple.Second,
                l_originalData1 == null ? null : l_originalData1.ProgramGeneration.General,
                l_originalData2 == null ? null : l_originalData2.ProgramGeneration.General);
            AddNodes(
                m_optFile1 == null ? null : Strings.sFeedRatesSpindleSpeed, m_optFile2 == null ? null : Strings.sFeedRatesSpindleSpeed, l_settingsTuple.First, l_settingsTuple.Second,
                l_originalData1 == null ? null : l_originalData1.ProgramGeneration.FeedRates,
                l_originalData2 == null ? null : l_originalData2.ProgramGeneration.FeedRates);
            AddNodes(
                m_optFile1 == null ? null : Strings.sArcsAndSplines, m_optFile2 == null ? null : Strings.sArcsAndSplines, l_settingsTuple.First, l_settingsTuple.Second,
                l_originalData1 == null ? null : l_originalData1.ProgramGeneration.ArcsAndSplines,
                l_originalData2 == null ? null : l_originalData2.ProgramGeneration.ArcsAndSplines);
            // Постоянные циклы
            l_settingsTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sCannedCycles, m_optFile2 == null ? null : Strings.sCannedCycles, l_settingsTuple.First, l_settingsTuple.Second,
                l_originalData1 == null ? null : l_originalData1.ProgramGeneration.Drilling,
                l_originalData2 == null ? null : l_originalData2.ProgramGeneration.Drilling);
            // The Supported pair is added under CannedCycles, so the tuple is then two levels
            // below ProgramGeneration. The Parent.Parent step that follows climbs back up.
            l_settingsTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sSupported, m_optFile2 == null ? null : Strings.sSupported, l_settingsTuple.First, l_settingsTuple.Second,
                l_originalData1 == null ? null : l_originalData1.ProgramGeneration.Drilling.Supported,
                l_originalData2 == null ? null : l_originalData2.ProgramGeneration.Drilling.Supported);
            // Указываем в качестве родителя, узел "Программа NC", т.е. поднимаемся на 2 уровня выше
            l_settingsTuple.First = l_settingsTuple.First.Parent.Parent as guiComparerNodeBase;
            // Both sides are moved up in the same way so the pair stays aligned for the next
            // sections.
            l_settingsTuple.Second = l_settingsTuple.Second.Parent.Parent as guiComparerNodeBase;
            // Координаты
            AddNodes(
                m_optFile1 == null ? null : Strings.sCoordinatesControl, m_optFile2 == null ? null : Strings.sCoordinatesControl, l_settingsTuple.First, l_settingsTuple.Second,
                l_originalData1 == null ? null : l_originalData1.ProgramGeneration.ACC,
                l_originalData2 == null ? null : l_originalData2.ProgramGeneration.ACC);
            AddNodes(
                m_optFile1 == null ? null : Strings.sJoinUp, m_optFile2 == null ? null : Strings.sJoinUp, l_settingsTuple.First, l_settingsTuple.Second,
                l_originalData1 == null ? null : l_originalData1.ProgramGeneration.JoinUp,
                l_originalData2 == null ? null : l_originalData2.ProgramGeneration.JoinUp);
            // This pair and ErrorResponse still go under ProgramGeneration. Kinematics then goes
            // under ProgramGeneration's Parent, which is Settings, as a domObject node tagged with
            // the Kinematics objects; UpdateKinematics looks for that tag.
            AddNodes(
                m_optFile1 == null ? null : Strings.sMultiaxisConfiguration, m_optFile2 == null ? null : Strings.sMultiaxisConfiguration, l_settingsTuple.First, l_settingsTuple.Second,
                l_originalData1 == null ? null : l_originalData1.ProgramGeneration.MultiAxis,
                l_originalData2 == null ? null : l_originalData2.ProgramGeneration.MultiAxis);
            // Рекации на ошибки
            AddNodes(
                m_optFile1 == null ? null : Strings.sErrorResponse, m_optFile2 == null ? null : Strings.sErrorResponse, l_settingsTuple.First, l_settingsTuple.Second,
                l_originalData1 == null ? null : l_originalData1.ProgramGeneration.ErrorResponse,
                l_originalData2 == null ? null : l_originalData2.ProgramGeneration.ErrorResponse);

            // Кинематика
            l_settingsTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sMachineKinematics, m_optFile2 == null ? null : Strings.sMachineKinematics,
                l_settingsTuple.First.Parent as guiComparerNodeBase, l_settingsTuple.Second.Parent as guiComparerNodeBase,
                m_optFile1 == null ? null : m_optFile1.Kinematics,
                m_optFile2 == null ? null : m_optFile2.Kinematics,
                null,
                CreateNodeDomObject);

            // Формат
            l_settingsTuple = AddNodes(
                m_optFile1 == null ? null : Strings.sFormat, m_optFile2 == null ? null : Strings.sFormat, 
                l_settingsTuple.First.Parent as guiComparerNodeBase, l_settingsTuple.Second.Parent as guiComparerNodeBase);
            // подразделы формата
            AddNodes(
                m_optFile1 == null ? null : Strings.sGeneral, m_optFile2 == null ? null : Strings.sGeneral, l_settingsTuple.First, l_settingsTuple.Second,
                (l_originalData1 == null) ? null : l_originalData1.Format.General,
                (l_originalData2 == null) ? null : l_originalData2.Format.General);
            // l_settingsTuple now holds the Format pair, added under the Kinematics node's Parent,
            // which is Settings. Blocks and the sections after it go under Format.
            AddNodes(
                m_optFile1 == null ? null : Strings.sBlocks, m_optFile2 == null ? null : Strings.sBlocks, l_settingsTuple.First, l_settingsTuple.Second,
                l_originalData1 == null ? null : l_originalData1.Format.Blocks,
                l_originalData2 == null ? null : l_originalData2.Format.Blocks);
            AddNodes(
                m_optFile1 == null ? null : Strings.sNCComments, m_optFile2 == null ? null : Strings.sNCComments, l_settingsTuple.First, l_settingsTuple.Second,
                l_originalData1 == null ? null : l_originalData1.Format.NCComments,
                l_originalData2 == null ? null : l_originalData2.Format.NCComments);
            AddNodes(
                m_optFile1 == null ? null : Strings.sSubstitution, m_optFile2 == null ? null : Strings.sSubstitution, l_settingsTuple.First, l_settingsTuple.Second,
                l_originalData1 == null ? null : l_originalData1.Format.Substitutions,
                l_originalData2 == null ? null : l_originalData2.Format.Substitutions);
            AddNodes(
                m_optFile1 == null ? null : Strings.sStringVariables, m_optFile2 == null ? null : Strings.sStringVariables, l_settingsTuple.First, l_settingsTuple.Second,
                l_originalData1 == null ? null : l_originalData1.Format.StringVariables,
                l_originalData2 == null ? null : l_originalData2.Format.StringVariables);
        }

        /// <summary>Обработчик события "До прорисовки выбранного узла дерева"</summary>
        private void BeforeTreeNodeDraw(object sender, TreeNodeAdvDrawEventArgs e)
        {
            // Empty nodes keep the default background. A node with no partner gets the inserted
            // colour, and that test comes first. A differing node, or a collapsed node hiding a
            // differing child, gets the replaced colour. The rectangle is filled before the item
            // is drawn, so the text lands on top.
            guiComparerNodeBase l_nodeBase = e.Node.Tag as guiComparerNodeBase;
            if (l_nodeBase.IsEmpty) return;
            if (!l_nodeBase.HasOpposite)
            {
                m_fillRectBrush.Color = guiComparerSettings.Instance.TextStyleInserted.BackColor;
                e.Graphics.FillRectangle(m_fillRectBrush, e.Bounds);
            }
            else if (l_nodeBase.IsDifferent ||
                     (!l_nodeBase.Expanded && l_nodeBase.HasDifferenceChild))
            {
                m_fillRectBrush.Color = guiComparerSettings.Instance.TextStyleReplaced.BackColor;
                e.Graphics.FillRectangle(m_fillRectBrush, e.Bounds);
            }
        }

        /// <summary>Синхронизация раскрытия ветви в обоих деревьях</summary>
        /// <param name="a_firstNode">раскрытый (и синхронизируемый) узел</param>
        /// <param name="a_secondTree">дерево, в котором разворачивается узел</param>
        private void SynchronizeNodeExpand(TreeNodeAdv a_firstNode, uicTreeView a_secondTree, TreeModel a_secondModel)
        {
            // Nothing is done for an untagged node or for a partner that is missing or empty. The
            // other tree's node is found by the model path of the partner.
            if (a_firstNode.Tag == null) return;
            guiComparerNodeBase l_opposite_node = (a_firstNode.Tag as guiComparerNodeBase).OppositeNode;
            if(l_opposite_node == null || l_opposite_node.IsEmpty) return;
            TreeNodeAdv l_node = a_secondTree.FindNode(a_secondModel.GetPath(l_opposite_node));
            // The state is copied rather than toggled. If the other tree's Expanded or Collapsed
            // handler echoes back, it sets the same value on this node.
            if (l_node != null) l_node.IsExpanded = a_firstNode.IsExpanded;
        }

        /// <summary>Функция создаёт соответствующие пары узлов в обоих деревьях</summary>
        public domComparisonTuple<guiComparerNodeBase> AddNodes(string a_firstName, string a_secondName,
                                           guiComparerNodeBase a_firstParent, guiComparerNodeBase a_secondParent, object a_firstObject = null, object a_secondObject = null, 
                                           IAcceptor<IComparisonTupleVisitor> a_editObject = null, Func<string, bool, guiComparerNodeBase> a_nodeCreator = null)
        {
            // Nodes default to simple nodes. Callers pass CreateNodeListItem for compared items
            // and CreateNodeDomObject for the script and kinematics nodes.
            if (a_nodeCreator == null) a_nodeCreator = CreateNodeSimple;
            // Изменим положение прогрессной полоски
            CurrentProgress += m_progressStep;
            // Both objects are wrapped by domWrapperFactory and compared by content. When they
            // differ, both parents are expanded so the differing pair is visible after the fill.
            domWrapperBase l_wrapper1 = domWrapperFactory.Instance.CreateWrapper(a_firstObject);
            domWrapperBase l_wrapper2 = domWrapperFactory.Instance.CreateWrapper(a_secondObject);
            bool l_expand = !domComparerByContent.Compare(l_wrapper1, l_wrapper2);
            guiComparerNodeBase l_node1 = null;
            if (a_firstParent != null)
            {
                // The flag passed to the node creator is true for the left tree and false for the
                // right tree, matching the roots built in UpdateInternal.
                l_node1 = a_nodeCreator(a_firstName, true);
                // The tag is the raw compared object, not the wrapper. GetNodeByTag in the Update*
                // methods, UpdateKinematics and RemoveNode searches for it.
                l_node1.Tag = a_firstObject;
                a_firstParent.Nodes.Add(l_node1);
                if (l_expand) a_firstParent.Expanded = true;
            }
            guiComparerNodeBase l_node2 = null;
            if (a_secondParent != null)
            {
                l_node2 = a_nodeCreator(a_secondName, false);
                l_node2.Tag = a_secondObject;
                a_secondParent.Nodes.Add(l_node2);
                if (l_expand) a_secondParent.Expanded = true;
            }
            l_node1.SetPropertyObject(a_firstObject);
            l_node2.SetPropertyObject(a_secondObject);
            // Both nodes share one edit object, so ElementEdit receives the same object whichever
            // tree is double-clicked.
            l_node1.EditObject = a_editObject;
            l_node2.EditObject = a_editObject;
            // The two nodes are linked both ways. This link drives selection, expand
            // synchronisation, removal and the missing-partner colour.
            if (l_node1 != null) l_node1.OppositeNode = l_node2;
            // Устанавливаем ссылку на узел из левого дерева
            if (l_node2 != null) l_node2.OppositeNode = l_node1;
            return new domComparisonTuple<guiComparerNodeBase>(l_node1, l_node2);
        }

        /// <summary>Создание нового узла дерева на основе пары объектов правил сравнения объектов Оптфайла</summary>
        private guiComparerNodeBase CreateNodeListItem(string a_name, bool a_isLeft)
        {
            // List-item nodes hold compared items such as commands, formats and tables.
            return new guiComparerNodeListItem(a_name, a_isLeft, m_application);
        }

        /// <summary>Создание нового простого узла дерева на основе указания его текстового значения</summary>
        private guiComparerNodeBase CreateNodeSimple(string a_name, bool a_isLeft)
        {
            // Simple nodes serve as section headings and roots, and as the default for AddNodes.
            return new guiComparerNodeSimple(a_name, a_isLeft, m_application);
        }

        /// <summary>Cоздание нового "сложного" узла дерева</summary>
        private guiComparerNodeBase CreateNodeDomObject(string a_name, bool a_isLeft)
        {
            // domObject nodes are used for the script section node and the kinematics node.
            return new guiComparerNodeDomObject(a_name, a_isLeft, m_application);
        }
        #endregion Private routines
    }
}
