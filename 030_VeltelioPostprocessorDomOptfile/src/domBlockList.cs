/*
 * Keeps an ordered list of rows (domBlock), each holding block items, and also exposes every item
 * in those rows as one flat IList<IBlockItem>, so a flat item index maps to a (row, column)
 * location and back. Edits are built by splitting the rows at a location into a left and a right
 * list, concatenating the pieces with AddRange, and then replacing the contents with Become.
 * AddRange either merges an incoming row into the previous one or starts a new row, and callers
 * steer this by forcing rows complete before concatenating and clearing the flag afterwards. A
 * small state machine wraps each edit so that notifications arriving while the edit is open are
 * dropped, and one Update notification goes to Parent when the outermost edit closes.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Two counts are in play. The List Count is the number of rows, while Items.Count and
    /// ICollection&lt;IBlockItem&gt;.Count are the total number of items across all rows.
    /// </summary>
    public class domBlockList : domArrayElementList<domBlock, IOptfileVisitorOfBlockList>,
        IList<IBlockItem>, IBlockAggregator, IOptfileElementArrayListRO
    {
        /// <summary>
        /// Edit-nesting state. OpenModification and CloseModification must be called in pairs
        /// around any change, and Notify decides whether a notification reaches Parent in that
        /// state.
        /// </summary>
        private interface IBlockListState : INotifier
        {
            void OpenModification();
            void CloseModification();
        }
        /// <summary>
        /// Null until Initialise runs, which happens only after the base constructor has finished.
        /// </summary>
        private IBlockListState m_stateCurrent;
        private IBlockListState m_stateNormal;
        private IBlockListState m_stateReady;
        private IBlockListState m_stateModified;

        /// <summary>
        /// Swaps the state object only; no notification is sent and nothing is checked.
        /// </summary>
        private void ChangeState(IBlockListState a_new)
        {
            m_stateCurrent = a_new;
        }

        #region States

        /// <summary>
        /// Default behaviour for every state: open and close do nothing, and incoming notifications
        /// are dropped.
        /// </summary>
        private abstract class domBlockListStateBase : IBlockListState
        {
            protected domBlockList m_blockList;

            public domBlockListStateBase(domBlockList a_blockList)
            {
                m_blockList = a_blockList;
            }

            #region IBlockListState Members

            public virtual void OpenModification()
            { }

            public virtual void CloseModification()
            { }

            #endregion

            #region INotifier Members

            public virtual void Notify(INotification a_notification)
            { }

            #endregion
        }

        /// <summary>
        /// State outside any edit; it is the only state that forwards notifications to Parent.
        /// </summary>
        private class domBlockListStateNormal : domBlockListStateBase
        {
            /// <summary>
            /// Optfile notifications about defaults being added or removed; they are reported
            /// upward as a list Update instead of being passed on as they are.
            /// </summary>
            static Collection<domNotificationId> s_updateNotifications = new Collection<domNotificationId>(new domNotificationId[]
                {
                    new domNotificationId(eContext.Optfile, eAction.DefaultAdded),
                    new domNotificationId(eContext.Optfile, eAction.DefaultRemoved)
                });

            public domBlockListStateNormal(domBlockList a_list) : base(a_list)
            { }

            #region IBlockListState Members

            /// <summary>
            /// A notification in the set above becomes an Update created by this list; every other
            /// notification is passed to Parent unchanged.
            /// </summary>
            public override void Notify(INotification a_notification)
            {
                if (s_updateNotifications.Contains(a_notification.Id))
                {
                    domNotifier.NotifyAddressee(m_blockList.Parent, m_blockList.CreateNotification(eAction.Update));
                }
                else
                {
                    domNotifier.NotifyAddressee(m_blockList.Parent, a_notification);
                }
            }

            /// <summary>
            /// Opening an edit moves to Ready; notifications are dropped from here until the state
            /// returns to Normal.
            /// </summary>
            public override void OpenModification()
            {
                m_blockList.ChangeState(m_blockList.m_stateReady);
            }

            #endregion
        }

        /// <summary>
        /// One edit is open. A further open moves to Modified, and closing from here ends the
        /// outermost edit.
        /// </summary>
        private class domBlockListStateReady : domBlockListStateBase
        {
            public domBlockListStateReady(domBlockList a_list) : base(a_list)
            { }

            #region IBlockListState Members

            public override void OpenModification()
            {
                m_blockList.ChangeState(m_blockList.m_stateModified);
            }

            /// <summary>
            /// The outermost edit is closing, so a single Update carrying this list is sent to
            /// Parent before returning to Normal.
            /// </summary>
            public override void CloseModification()
            {
                domNotifier.NotifyAddressee(m_blockList.Parent, m_blockList.CreateNotification(eAction.Update, new object[] { m_blockList }));

                m_blockList.ChangeState(m_blockList.m_stateNormal);
            }

            #endregion
        }

        /// <summary>
        /// A nested edit is open. Opening again leaves the state here, so only two levels of
        /// nesting are tracked.
        /// </summary>
        private class domBlockListStateModified : domBlockListStateBase
        {
            public domBlockListStateModified(domBlockList a_list) : base(a_list)
            { }

            #region IBlockListState Members

            /// <summary>
            /// Returns to Ready without notifying, because the outer edit will send the Update when
            /// it closes.
            /// </summary>
            public override void CloseModification()
            {
                m_blockList.ChangeState(m_blockList.m_stateReady);
            }

            #endregion


        }

        #endregion
        #region methods

        #region constructor
        public domBlockList()
        {
            Initialise();
        }

        /// <summary>
        /// Items passed in are added by the base constructor before Initialise runs, so while they
        /// are added m_stateCurrent is null and Notify returns without forwarding anything.
        /// </summary>
        public domBlockList(IEnumerable<domBlock> a_list) : base(a_list)
        {
            Initialise();
        }
		#endregion

        /// <summary>
        /// Sets the folded flag on every row inside one edit, then raises Expand. If no edit was
        /// already open, the state is Normal again by then and Expand reaches Parent; inside an
        /// enclosing edit it is dropped.
        /// </summary>
        public void FoldAll(bool a_value)
        {
            m_stateCurrent.OpenModification();
            foreach(domBlock myblock in this)
                myblock.IsFolded = a_value;
            m_stateCurrent.CloseModification();
            Notify(CreateNotification(eAction.Expand, this));
        }

        /// <summary>
        /// Must run after the base constructor. Each state keeps a back-reference to this list so
        /// that it can switch the list's state.
        /// </summary>
        private void Initialise()
        {
            m_stateNormal = new domBlockListStateNormal(this);
            m_stateReady = new domBlockListStateReady(this);
            m_stateModified = new domBlockListStateModified(this);
            m_stateCurrent = m_stateNormal;
        }

        protected override void AssignActions()
        {
            // Add-precondition check. In effect only a null block is rejected: an item-less list
            // accepts anything, and any other non-null block passes as well.
            m_preAdd += delegate(domBlock a_block)
            {
                if (null == a_block)
                    return false;

                if (IsEmpty)
                    return true;

                if (IsEmpty && a_block.IsEmpty)
                    return false;

                return true;
            };
        }

        /// <summary>
        /// Rows are visited only when VisitBlockListStart returns true, and VisitBlockListEnd is
        /// called only in that case.
        /// </summary>
        public override void Accept(IOptfileVisitorOfBlockList a_visitor)
        {
            if (a_visitor.VisitBlockListStart(this))
            {
                foreach (domBlock my_domBlock in this)
                    my_domBlock.Accept(a_visitor);
                a_visitor.VisitBlockListEnd(this);
            }
        }

        /// <summary>
        /// Dispatches on the kind of aggregator. A row sequence goes through the row-merging
        /// AddRange, a block-referring aggregator is added as one row, and anything else has its
        /// items wrapped in a new row.
        /// </summary>
        public void AddRange(IBlockAggregator a_list)
        {
            if (a_list is IEnumerable<domBlock>)
            {
                AddRange(a_list as IEnumerable<domBlock>);
                return;
            }
            if (a_list is IBlockReferring)
            {
                Add(a_list as domBlock);
                return;
            }else
            {
                // The wrapped items form one new row. A trailing row with no items is dropped
                // first, so the new row takes its place instead of following an empty row.
                domBlock newBlock = domFactory<domBlockListFactory>.Instance.CreateBlock();
                newBlock.AddRange(a_list.Items);
                if (Count > 0 && this[Count - 1].Count == 0)
                    RemoveAt(Count - 1);
                AddRange(new domBlock[]
                        {
                        newBlock
                        });
            }
        }

        /// <summary>
        /// An empty sequence returns before any edit is opened, so no Update is sent.
        /// </summary>
        public override void AddRange(IEnumerable<domBlock> a_list)
        {
            IEnumerator<domBlock> myEnumerator = a_list.GetEnumerator();
            if (!myEnumerator.MoveNext())
                return;

            m_stateCurrent.OpenModification();
            // Only the first incoming row may merge into the current last row. For example, with
            // rows [A B] and incoming [C][D E], where neither [A B] nor [C] is complete, the
            // result is [A B C][D E].
            if (Count == 0 || IsNewBlockRequired(this[Count - 1], myEnumerator.Current))
                Add(myEnumerator.Current);
            else
                Last.AddRange(myEnumerator.Current);
            // Every later incoming row is appended as its own row.
            while (myEnumerator.MoveNext())
                Add(myEnumerator.Current);
            m_stateCurrent.CloseModification();
        }

        /// <summary>
        /// A new row is needed when the incoming block belongs to a list that has no rows, starts
        /// with a block number, is empty, or when either the previous row or the incoming row is
        /// complete (including a forced completeness). Otherwise the rows merge.
        /// </summary>
        private static bool IsNewBlockRequired(domBlock a_previouseBlock, domBlock a_block)
        {
            return (null != a_block.Parent && 0 == (a_block.Parent as domBlockList).Count) ||
                (a_block.Count > 0 && a_block[0].IsBlockNumber) ||
                 a_previouseBlock.IsComplete || a_block.IsComplete ||
                 a_block.IsEmpty;
        }

        /// <summary>
        /// Clear, Insert, Remove, RemoveAll and RemoveRange(int, int) each wrap the base operation
        /// in one edit, so the parent receives at most one Update per call.
        /// </summary>
        public override void Clear()
        {
            m_stateCurrent.OpenModification();
            base.Clear();
            m_stateCurrent.CloseModification();
        }

        public override void Insert(int a_index, domBlock a_item)
        {
            m_stateCurrent.OpenModification();
            base.Insert(a_index, a_item);
            m_stateCurrent.CloseModification();
        }

        public override bool Remove(domBlock a_item)
        {
            m_stateCurrent.OpenModification();
            bool result = base.Remove(a_item);
            m_stateCurrent.CloseModification();
            return result;
        }

        public override void InsertRange(int a_index, IEnumerable<domBlock> a_collection)
        {
            InsertRange(CreateLocation(a_index, 0), a_collection);
        }

        /// <summary>
        /// Integer positions are turned into a location at column 0 of that row, which
        /// CreateLocation clamps into range.
        /// </summary>
        public void InsertRange(int a_index, IBlockAggregator a_collection)
        {
            InsertRange(CreateLocation(a_index, 0), a_collection);
        }

        /// <summary>
        /// Rebuilds the contents as the left part, then the new rows, then the right part, and
        /// swaps them in with Become. The AddRange merge rules decide whether the boundary rows
        /// join.
        /// </summary>
        public void InsertRange(IBlockItemLocation a_location, IEnumerable<domBlock> a_collection)
        {
            m_stateCurrent.OpenModification();
            domBlockList updatedCopy = GetLeft(a_location);
            updatedCopy.AddRange(a_collection);
            updatedCopy.AddRange((IBlockAggregator)GetRight(a_location));
            Become(updatedCopy);
            m_stateCurrent.CloseModification();
        }

        public void InsertRange(IBlockItemLocation a_location, IBlockAggregator a_collection)
        {
            // Insertions at or past the last row default to starting a new row.
            InsertRange(a_location, a_collection, a_location.Row >= Count);
        }

        public void InsertRange(IBlockItemLocation a_location, IBlockAggregator a_collection, bool a_inNewBlock)
        {
            m_stateCurrent.OpenModification();
            domBlockList updatedCopy = domFactory<domBlockListFactory>.Instance.CreateBlockList();
            // The row is clamped to [0, Count]. A row at Count means "after the end", and there
            // the column is reset to 0.
            int iRow = Math.Min(Math.Max(0, a_location.Row), Count);
            int iColumn = iRow >= Count ? 0 : Math.Max(0, a_location.Column);
            IBlockItemLocation myLocation = new domBlockListLocation(a_location.Parent as domBlockList, iRow, iColumn);


            // When appending after the end, the current last row is forced complete so that the
            // inserted content cannot merge into it.
            if (Count > 0 && Count == iRow)
                this[Count - 1].SetCompleteForced(true);
            domBlockList left = GetLeft(myLocation);
            domBlockList right = GetRight(myLocation);
            // A new block keeps its own row: the rows on both sides are forced complete while merging.
            if (a_inNewBlock && !left.IsEmpty)
                left.Last.SetCompleteForced(true);
            if (a_inNewBlock && !right.IsEmpty)
                right.First.SetCompleteForced(true);
            // Empty halves are skipped, so they cannot introduce a row that has no items.
            if(!left.IsEmpty)
                updatedCopy.AddRange((IBlockAggregator)left);
            updatedCopy.AddRange(a_collection);
            if(!right.IsEmpty)
                updatedCopy.AddRange((IBlockAggregator)right);
            // Clears the forced flag on the current rows before Become; the two boundary rows are
            // then cleared individually.
            SetCompleteForced(false, this);
            if (a_inNewBlock && !left.IsEmpty)
                left.Last.SetCompleteForced(false);
            if (a_inNewBlock && !right.IsEmpty)
                right.First.SetCompleteForced(false);

            // Become swaps in the rebuilt rows while the edit is still open, so the single Update
            // is sent afterwards by CloseModification.
            Become(updatedCopy);
            m_stateCurrent.CloseModification();
        }

        public override int RemoveAll(Predicate<domBlock> a_match)
        {
            m_stateCurrent.OpenModification();
            int retVal = base.RemoveAll(a_match);
            m_stateCurrent.CloseModification();
            return retVal;
        }


        /// <summary>
        /// Items resolves to the flattened view, so this matches either a whole row or any item
        /// inside a row.
        /// </summary>
        public bool ContainsItem(IBlockItem a_item)
        {
            return Items.Contains(a_item);
        }

        public virtual int Position
        {
            get { return 0; }
        }

        /// <summary>
        /// Clamps a (row, column) pair. With three rows where row 1 holds 4 items, (1, 9) becomes
        /// (1, 4), and (5, 2) or (3, 2) becomes (3, 0), the position after the last row. A list
        /// with no rows returns the Empty location.
        /// </summary>
        public IBlockItemLocation CreateLocation(int a_iRow, int a_iColumn)
        {
            if (Count == 0)
                return domBlockListLocation.Empty;

            int row, column;
            if (a_iRow < 0)
            {
                row = 0;
                column = 0;
            }
            else if (a_iRow > Count)
            {
                row = Count;
                column = 0;
            }
            else if (a_iRow == Count)
            {
                row = a_iRow;
                column = 0;
            }
            else
            {
                row = a_iRow;
                // The column may equal the row length; that is the end-of-row position, just past
                // the last item.
                column = Math.Min(Math.Max(0, a_iColumn), this[a_iRow].Count);
            }

            return new domBlockListLocation(this, row, column);
        }

        public domBlockItemRange CreateRange(IBlockItemLocation a_start, IBlockItemLocation a_end)
        {
            return new domBlockItemRange(this, a_start, a_end);
        }

        public domBlockItemRange CreateRange(int a_startRow, int a_startColumn, int a_endRow, int a_endColumn)
        {
            return CreateRange(CreateLocation(a_startRow, a_startColumn), CreateLocation(a_endRow, a_endColumn));
        }

        /// <summary>
        /// Out-of-range rows or columns give the factory's null item instead of throwing.
        /// </summary>
        public IBlockItem this[IBlockItemLocation a_location]
        {
            get
            {
                if (Count <= a_location.Row)
                    return domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
                // A row that is itself a block item is returned whole, whatever the column.
                if (GetAt(a_location.Row) is IBlockItem)
                    return GetAt(a_location.Row) as IBlockItem;
                if (GetAt(a_location.Row).Count <= a_location.Column)
                    return domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
                return GetAt(a_location.Row).GetAt(a_location.Column);
            }
        }

        /// <summary>
        /// Returns a new list with every row before the location plus the part of the target row
        /// that lies before its column. For rows [A B C][D E], (1, 1) gives [A B C][D], and (1, 0)
        /// gives [A B C] with that row forced complete.
        /// </summary>
        public domBlockList GetLeft(IBlockItemLocation a_location)
        {
            int targetRow = a_location.Row;
            domBlockList left = new domBlockList();
            if (IsEmpty)
                return left;

            // Copies the rows before targetRow into the result.
            left.AddRange(GetRange(0, targetRow));
            domBlock right;

                if (targetRow < Count)
                {
                    right = this[targetRow].GetLeft(a_location.Column);
                    if (!right.IsEmpty)
                        left.Add(right);
                }
                else
                {
                    // Past the end, the whole last row is cloned only so that its flags can be
                    // copied below; the clone is not added to the result.
                    targetRow = Count - 1;
                    right = this[targetRow].Clone() as domBlock;
                }

                // An empty fragment forces the previous row complete, so later content starts a
                // new row instead of joining it.
                if (right.IsEmpty)
                    left.Last.SetCompleteForced(true);
            // Copies the Disabled flag and BlockType of the split row onto the fragment; the
            // fragment is part of the result only when it is non-empty.
            right.Disabled = this[targetRow].Disabled;
            right.BlockType = this[targetRow].BlockType;
            return left;
        }

        /// <summary>
        /// Every element must be a domBlock; the cast throws for anything else.
        /// </summary>
        public void SetCompleteForced(bool a_value, IEnumerable a_blockCollection)
        {
            foreach (object myBlock in a_blockCollection)
            {
                ((domBlock)myBlock).SetCompleteForced(a_value);
            }
        }

        /// <summary>
        /// Returns the part of the target row from the column onward, followed by every later row.
        /// For rows [A B C][D E], (0, 1) gives [B C][D E].
        /// </summary>
        public domBlockList GetRight(IBlockItemLocation a_location)
        {
            domBlockList right = domFactory<domBlockListFactory>.Instance.CreateBlockList();
            int targetRow = Math.Max(a_location.Row, 0);

            if (targetRow >= Count)
                return right;

            domBlock rightLinePart = this[targetRow].GetRight(a_location.Column);

            if (!rightLinePart.IsEmpty)
                right.Add(rightLinePart);

            // Later rows are forced complete so that AddRange keeps each one on its own row.
            // Callers clear the flag after Become.
            List<domBlock> tmp = GetRange(targetRow + 1, int.MaxValue);
            if (tmp.Count > 0)
                SetCompleteForced(true, tmp);
            right.AddRange(tmp);
            // Only the leading fragment is left unforced, so it can merge into whatever precedes
            // it.
            rightLinePart.SetCompleteForced(false);
            return right;
        }

        public void RemoveItem(IBlockItemLocation a_location)
        {
            RemoveRange(a_location, a_location);
        }

        public IBlockAggregator CreateNew()
        {
            return new domBlockList();
        }

        public void RemoveRange(domBlockItemRange a_range)
        {
            RemoveRange(a_range.Start, a_range.End);
        }

        /// <summary>
        /// Both ends are inclusive: the result keeps everything left of the start and everything
        /// right of the column after the end.
        /// </summary>
        public void RemoveRange(IBlockItemLocation a_locationStart, IBlockItemLocation a_locationEnd)
        {
            m_stateCurrent.OpenModification();
            // Swaps the locations when given in reverse, so their order does not matter.
            if (a_locationStart.CompareTo(a_locationEnd) > 0)
            {
                IBlockItemLocation tmp = a_locationStart;
                a_locationStart = a_locationEnd;
                a_locationEnd = tmp;
            }
            // All rows are forced complete while the pieces are concatenated, so that untouched
            // rows are not merged together.
            SetCompleteForced(true, this);
            domBlockList updatedCopy = GetLeft(a_locationStart);
            updatedCopy.AddRange((IBlockAggregator)GetRight(a_locationEnd.MoveBy(0,1)));
            Become(updatedCopy);

            SetCompleteForced(false, this);
            m_stateCurrent.CloseModification();
        }

        /// <summary>
        /// Builds one row from the given items and inserts it through the three-argument
        /// InsertRange.
        /// </summary>
        public void InsertNewBlock(IBlockItemLocation a_targetLocation, params IBlockItem[] a_items)
        {
            domBlock newBlock = domFactory<domBlockListFactory>.Instance.CreateBlock();
            newBlock.AddRange(a_items);
            // An empty row inserted at a row start is forced complete so that it survives as a
            // separate row.
            if (0 == newBlock.Count && 0 == a_targetLocation.Column)
                newBlock.SetCompleteForced(true);
            // A block with items keeps its own row; an empty block inserted inside a row takes the
            // rest of that row, which splits the row at the location.
            InsertRange(a_targetLocation, newBlock.CreateBlockList(), 0 != newBlock.Count);
        }

        /// <summary>
        /// Works on the argument, not on this list. It walks backwards so that a removal does not
        /// shift rows that have not been checked yet.
        /// </summary>
        public void RemoveEmptyBlocks(domBlockList a_list)
        {
            for (int i = (a_list as domBlockList).Count - 1; i != -1; i--)
            {
                domBlock myBlock = (a_list as domBlockList)[i];
                if (myBlock.IsEmpty || myBlock.IsNull)
                    (a_list as domBlockList).Remove(myBlock);
            }
        }
        public override void RemoveRange(int a_index, int a_count)
        {
            m_stateCurrent.OpenModification();
            base.RemoveRange(a_index, a_count);
            m_stateCurrent.CloseModification();
        }

        /// <summary>
        /// An out-of-range index gives the factory's null block instead of throwing; First and Last
        /// rely on this.
        /// </summary>
        internal domBlock GetAt(int a_iIndex)
        {
            if (a_iIndex < 0 || a_iIndex >= Count)
                // Element doesn't exist.
                return domFactory<domBlockListFactory>.Instance.CreateBlockNull();
            else
                return this[a_iIndex];
        }

        public domBlock First
        {
            get
            {
                if (Count == 0)
                    // Array is empty
                    return domFactory<domBlockListFactory>.Instance.CreateBlockNull();
                else
                    return GetAt(0);
            }
        }

        /// <summary>
        /// Counts items, not rows, so a list whose rows are all empty is still empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return Items.Count == 0;
            }
        }

        public IBlockItem FirstItem
        {
            get { return First.First; }
        }

        public IBlockItem LastItem
        {
            get { return Last.Last; }
        }

        public domBlock Last
        {
            get
            {
                if (Count == 0)
                    // Array is empty
                    return domFactory<domBlockListFactory>.Instance.CreateBlockNull();
                else
                    return GetAt(Count - 1);
            }
        }

        /// <summary>
        /// Maps a flat item index to a row and an offset. With row sizes 2, 0, 3, index 3 gives row
        /// 2 and offset 1 (3 - 5 + 3). Empty rows are passed over because the running total does
        /// not grow, and an index at or past the total returns false with both outputs set to -1.
        /// </summary>
        public bool GetLocationByItemIndex(int a_iIndex, out int a_iBlockIndex, out int a_iOffset)
        {
            int itemIndex = 0;
            a_iBlockIndex = -1;
            a_iOffset = -1;

            foreach (domBlock blockItem in this)
            {
                a_iBlockIndex++;
                itemIndex += blockItem.Count;
                if (itemIndex > a_iIndex)
                {
                    // Offset is the index minus the number of items before this row; the clamp
                    // maps a negative index to offset 0 of the first row that holds items.
                    a_iOffset = Math.Max(0, a_iIndex - itemIndex + blockItem.Count);
                    return true;
                }
            }

            a_iBlockIndex = -1;
            return false;
        }

        /// <summary>
        /// The reverse of the mapping above. With row sizes 2 and 3, (1, 1) gives 3. A location on
        /// the last row at or past its end gives the total item count.
        /// </summary>
        public int LocationToItemIndex(IBlockItemLocation a_location)
        {
            if (a_location.IsEmpty || Count == 0)
                return -1;

            // A row past the end returns total + 1, one beyond the append position.
            if (a_location.Row > Count)
                return Items.Count + 1;

            if (a_location.Row == Count)
                return Items.Count;

            if (a_location.Row == Count - 1 && a_location.Column >= this[Count - 1].Count)
                return Items.Count;

            int result = 0;

            for (int i = 0; i < a_location.Row; i++)
                result += this[i].Count;

            result += Math.Min(a_location.Column, this[a_location.Row].Count);
            return result;
        }

        /// <summary>
        /// Requires a non-null Parent and a domBlockList argument; otherwise it throws. It takes
        /// the argument's rows and returns the argument.
        /// </summary>
        public IBlockAggregator ReplaceItself(IBlockAggregator a_obj, bool a_notify = true)
        {
            if (null == Parent)
                throw new Exception("Parent of a BlockList is null");
            if (!(a_obj is domBlockList))
                throw new Exception("An argument has icorrect type.");
            Become(a_obj as domBlockList);

            if (a_notify)
                Notify(CreateNotification(eAction.Replace, this, a_obj));
           return a_obj;
        }

        /// <summary>
        /// Maps a flat index to a location. Negative indexes are clamped to 0, the total item count
        /// maps to the end of the last row, and anything larger maps to (Count, 0).
        /// </summary>
        public IBlockItemLocation IndexToLocation(int a_index)
        {
            if (IsEmpty)
                return domBlockListLocation.Empty;

            a_index = Math.Max(0, a_index);
            if (Items.Count < a_index)
                return CreateLocation(Count, 0);
            else if (Items.Count == a_index)
                return CreateLocation(Count - 1, this[Count - 1].Count);

            IBlockItem myItem = Items[a_index];
            // The cast selects List<domBlock>.IndexOf, which searches rows, rather than this
            // class's IndexOf(IBlockItem), which returns a flat item index.
            return CreateLocation(((List<domBlock>)this).IndexOf(myItem.ParentBlock), myItem.ParentBlock.IndexOf(myItem));
        }

        /// <summary>
        /// Copies rows startRow to endRow. The first row starts at startColumn, the last row stops
        /// at endColumn, and rows in between are copied to their end (int.MaxValue - 1).
        /// </summary>
        public IBlockAggregator CopyRange(int a_startRow, int a_startColumn, int a_endRow, int a_endColumn)
        {
            domBlockList result = domFactory<domBlockListFactory>.Instance.CreateBlockList();
            // An end row of Count, meaning past the end, is turned into the last column of the
            // last row before the row is clamped.
            if (a_endRow == Count && Count > 0)
                a_endColumn = this[Count - 1].Count - 1;
            int startRow = Math.Max(0, a_startRow);
            int endRow = Math.Min(a_endRow, Count - 1);
            for (int i = startRow; i <= endRow; i++)
                result.Add(this[i].CopyRange(i == startRow ? a_startColumn : 0, i == endRow ? a_endColumn : int.MaxValue - 1));
            return result;
        }

        public IBlockAggregator CopyRange(domBlockItemRange a_range)
        {
            return CopyRange(a_range.Start, a_range.End);
        }

        public IBlockAggregator CopyRange(IBlockItemLocation a_start, IBlockItemLocation a_end)
        {
            return CopyRange(a_start.Row, a_start.Column, a_end.Row, a_end.Column);
        }

        /// <summary>
        /// The same object seen through IList&lt;IBlockItem&gt;, so calls on it use the flattened
        /// implementations below.
        /// </summary>
        public IList<IBlockItem> Items
        {
            get { return this; }
        }

        /// <summary>
        /// Both ends are clamped with CreateLocation and turned into flat indexes. An end-of-row
        /// second location is excluded, and items are yielded from the higher index down to the
        /// lower.
        /// </summary>
        public IEnumerable<IBlockItem> GetItemsInRangeReversely(domBlockItemRange a_range)
        {
            IBlockItemLocation myLocationOne = CreateLocation(a_range.Start.Row, a_range.Start.Column);

            IBlockItemLocation myLocationTwo = CreateLocation(a_range.End.Row, a_range.End.Column);

            int min = Math.Min(myLocationOne.Index, myLocationTwo.Index);
            int max = Math.Max(myLocationOne.Index, myLocationTwo.Index);
            // An end-of-row location points just past the last item of its row, so the upper bound
            // is pulled back by one.
            if (myLocationTwo.IsEndOfRow)
                max--;

            for (int i = max; i >= min; i--)
            {
                if (null != Items[i])
                    yield return Items[i];
            }
        }

        /// <summary>
        /// Same bounds as the reverse version, but yields the items in ascending order; null
        /// results from the flat indexer are skipped.
        /// </summary>
        public IEnumerable<IBlockItem> GetItemsInRange(domBlockItemRange a_range)
        {
            IBlockItemLocation myLocationOne = CreateLocation(a_range.Start.Row, a_range.Start.Column);

            IBlockItemLocation myLocationTwo = CreateLocation(a_range.End.Row, a_range.End.Column);

            int min = Math.Min(myLocationOne.Index, myLocationTwo.Index);
            int max = Math.Max(myLocationOne.Index, myLocationTwo.Index);
            if (myLocationTwo.IsEndOfRow)
                max--;

            for (int i = min; i <= max; i++)
            {
                if (null != Items[i])
                    yield return Items[i];
            }
        }
        /// <summary>
        /// True when both items are in the same top-level list and every row after the lower row,
        /// up to and including the higher row, is not Standard. Non-Standard rows therefore
        /// continue the row above them. The type of the lower row itself is not checked.
        /// </summary>
        public bool AreItemsInOneLongBlock(IBlockItem a_first, IBlockItem a_second)
        {
            if (null == a_first ||
                null == a_second ||
                a_first.TopParentList != a_second.TopParentList)
                return false;

            int firstRow, secondRow, trash;
            GetLocationByItemIndex(a_first.Index, out firstRow, out trash);
            GetLocationByItemIndex(a_second.Index, out secondRow, out trash);

            if (firstRow == secondRow)
                return true;

            int minLine = Math.Min(firstRow, secondRow);
            int maxLine = Math.Max(firstRow, secondRow);
            for (int i = minLine + 1; i <= maxLine; i++)
                if (eBlockType.Standard == this[i].BlockType)
                    return false;
            return true;
        }

        /// <summary>
        /// Dead links are collected first and removed afterwards, so the Links collection is not
        /// modified while its Values are being enumerated.
        /// </summary>
        public void RemoveDeadLinks()
        {
            foreach (IBlockItem myItem in Items)
            {
                if (myItem is ILinkable && null != (myItem as ILinkable).Links && (myItem as ILinkable).Links.Count != 0)
                {
                    List<domLink> myTodeleteLinks = new List<domLink>();
                    foreach (domLink myLink in (myItem as ILinkable).Links.Values)
                    {
                        if (LinkIsDead(myLink))
                        {
                            myTodeleteLinks.Add(myLink);
                        }
                    }
                    foreach (domLink myLink in myTodeleteLinks)
                        (myItem as ILinkable).Links.Remove(myLink.Id);
                }
            }
        }

        /// <summary>
        /// A link is alive when some parameter item in the same long block as the link's owner
        /// refers to an object with the same Id. In that case the link is re-pointed to that item's
        /// reference object, which is a side effect of this check.
        /// </summary>
        public bool LinkIsDead(domLink a_link)
        {
            foreach (IBlockItem myItem in Items)
            {
                if (myItem.IsParameter &&
                    null != (myItem as IReferring).Reference &&
                    AreItemsInOneLongBlock(myItem, a_link.Parent.Parent as IBlockItem) &&
                    ((myItem as IReferring).Reference as IIdentified).Id == (a_link.Reference as IIdentified).Id)
                {
                    if (a_link.Reference != (myItem as IReferring).Reference)
                        a_link.Reference = (myItem as IReferring).Reference as domParameterBase;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Flat insert. An index that maps to no row is ignored, and that includes an index equal
        /// to the total item count.
        /// </summary>
        void IList<IBlockItem>.Insert(int a_iIndex, IBlockItem a_item)
        {
            int iBlockIndex = -1;
            int iOffset = -1;
            if (!GetLocationByItemIndex(a_iIndex, out iBlockIndex, out iOffset))
                return;
            this[iBlockIndex].Insert(iOffset, a_item);
        }

        void IList<IBlockItem>.RemoveAt(int a_iIndex)
        {
            int iBlockIndex = -1;
            int iOffset = -1;
            if (!GetLocationByItemIndex(a_iIndex, out iBlockIndex, out iOffset))
                return;
            this[iBlockIndex].RemoveAt(iOffset);
        }

        /// <summary>
        /// Getter: an unmapped index gives null, and a block-referring row is returned whole.
        /// Setter: an unmapped index is ignored.
        /// </summary>
        IBlockItem IList<IBlockItem>.this[int a_iIndex]
        {
            get
            {
                int iBlockIndex = -1;
                int iOffset = -1;
                if (!GetLocationByItemIndex(a_iIndex, out iBlockIndex, out iOffset))
                    return null;
                if (this[iBlockIndex] is IBlockReferring)
                    return this[iBlockIndex] as IBlockItem;
                return this[iBlockIndex][iOffset];
            }
            set
            {
                int iBlockIndex = -1;
                int iOffset = -1;
                if (!GetLocationByItemIndex(a_iIndex, out iBlockIndex, out iOffset))
                    return;
                this[iBlockIndex][iOffset] = value;
            }
        }

        /// <summary>
        /// Appends the item to the final row.
        /// </summary>
        void ICollection<IBlockItem>.Add(IBlockItem a_item)
        {
            Last.Add(a_item);
        }

        void ICollection<IBlockItem>.Clear()
        {
            Clear();
        }

        bool ICollection<IBlockItem>.Contains(IBlockItem a_item)
        {
            foreach (domBlock blockLine in this)
            {
                if (blockLine == a_item || blockLine.Contains(a_item))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the flattened items in order starting at a_iArrayIndex; an array that is too
        /// small throws from the array access.
        /// </summary>
        void ICollection<IBlockItem>.CopyTo(IBlockItem[] a_array, int a_iArrayIndex)
        {
            int myIndex = a_iArrayIndex;
            foreach (IBlockItem myItem in Items)
                a_array[myIndex++] = myItem;
        }

        int ICollection<IBlockItem>.Count
        {
            get
            {
                int result = 0;
                foreach (domBlock block in this)
                    result += block.Count;
                return result;
            }
        }

        bool ICollection<IBlockItem>.IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the item from every row that holds it, not only the first. The state is set
        /// directly instead of using Open/Close, so no Update is sent, and any enclosing edit state
        /// is reset to Normal.
        /// </summary>
        bool ICollection<IBlockItem>.Remove(IBlockItem a_item)
        {
            ChangeState(m_stateModified);
            bool result = false;
            foreach (domBlock block in this)
            {
                if (block.Remove(a_item))
                    result = true;
            }
            ChangeState(m_stateNormal);
            return result;
        }

        /// <summary>
        /// Yields row by row and, within each row, item by item, which is the order that flat
        /// indexes follow.
        /// </summary>
        IEnumerator<IBlockItem> IEnumerable<IBlockItem>.GetEnumerator()
        {
            foreach (domBlock blockPart in this)
                foreach (IBlockItem blockItem in blockPart)
                    yield return blockItem;
        }
        #endregion

        public override object Clone()
        {
            return domCloner.CloneArrayList<domBlockList, domBlock>(this);
        }

        /// <summary>
        /// Copies from (0, 0) to the location of the last item.
        /// </summary>
        public IBlockAggregator CopyAll()
        {
            return CopyRange(CreateLocation(0, 0), IndexToLocation(this.Items.Count - 1));
        }

        #region INotifier Members
        public override void Notify(INotification a_notification)
        {
            // Needed because notifications can arrive before Initialise has set the states.
            if (null == m_stateCurrent)
                return;

            m_stateCurrent.Notify(a_notification);
        }

        public override eContext Context
        {
            get { return eContext.Block; }
        }
        #endregion

        /// <summary>
        /// A column is suitable only when its value holder is a parameter. A nested command is
        /// rejected when its reference's Name equals the Name of this list's Parent. Every other
        /// item is accepted.
        /// </summary>
        public bool IsItemSuitable(IBlockItem a_item)
        {
            if (a_item is domColumn)
                return (((a_item as domColumn).ValueHolder as IParameterValueHolder).Type == eParameterValueHolderType.Parameter);

            if (a_item is domBlockNestedCommand)
                return ((a_item as domBlockNestedCommand).Reference as domNamed<IChild>).Name != (this.Parent as INamed).Name;

            return true;
        }

        /// <summary>
        /// Flat index of the item. With row sizes 2 and 3, the second item of row 1 gives 3. A row
        /// that is itself the argument gives the index of its first item, and an item that is not
        /// found gives -1.
        /// </summary>
        public int IndexOf(IBlockItem a_item)
        {
            int num = 0;
            foreach (domBlock blockPart in this)
            {
                if (blockPart == a_item)
                {
                    return num;
                }
                else
                {
                    foreach (IBlockItem _blockItem in blockPart)
                    {
                        if (_blockItem == a_item)
                        {
                            return num + blockPart.IndexOf(a_item);
                        }
                    }
                    num += blockPart.Count;
                }
            }
            return -1;
        }

        /// <summary>
        /// Both flat indexes are converted through IndexToLocation, so its clamping applies to each
        /// end.
        /// </summary>
        public domBlockItemRange CreateRange(int a_startIndex, int a_endIndex)
        {
            return CreateRange(IndexToLocation(a_startIndex), IndexToLocation(a_endIndex));
        }
    }
}
