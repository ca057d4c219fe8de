/*
 * Keeps identified items in a dictionary keyed by Id and sorted by key, exposed through both
 * generic and non-generic dictionary interfaces. Adding and removing go through hook delegates: a
 * pre-add predicate that can cancel or throw, a post-add action that sets the item's Parent to the
 * list, and a post-remove action that clears Parent. A derived list adds a second index keyed by
 * name, held in a helper map list whose adds, removes and clears are forwarded to its owner so
 * both indexes change together. Id and name changes re-key entries through PreUpdateId and
 * PreUpdateName.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Fundamental {
    public class domMapList<C> : IMapList<C>, IParentOfIdentified, IDictionary
    where C: IIdentified, IChild {
        /// <summary>
        /// This constructor calls the virtual CreateDictionary and AssignDefaultActions before any
        /// derived constructor body runs, so overrides must not depend on fields that a derived
        /// constructor sets.
        /// </summary>
        public domMapList() {
            CreateDictionary();
            AssignDefaultActions();
        }

        /// <summary>
        /// When true, a duplicate Id on add or rename throws domExceptionBadName. When false, a
        /// duplicate add still fails with the dictionary's own exception, and a duplicate rename
        /// returns false.
        /// </summary>
        protected bool m_bStrictIdCheck = true;
                
        // sorts by key
        public IDictionary<string, C> m_sortedList;
        /// <summary>
        /// ExecuteAction skips null hooks. m_preRemove has no default, so removal is not vetoed
        /// unless a subclass assigns it.
        /// </summary>
        protected Predicate<C> m_preRemove;
        protected Predicate<C> m_preAdd;
        protected Action<C> m_postRemove;
        protected Action<C> m_postAdd;

        protected virtual void CreateDictionary() {
            m_sortedList = new SortedList<string, C>();
        }

        protected virtual void AssignDefaultActions() {
            m_preAdd = delegate(C a_item) {
                if (ContainsKey(a_item.Id) && m_bStrictIdCheck) {
                    throw new domExceptionBadName (Strings.s71632002, a_item.Id);
                }
                return true;
            };
            
            m_postRemove = delegate(C a_item) {
                a_item.Parent = null;
            };
            
            m_postAdd = delegate(C a_item) { 
                a_item.Parent = this;
            };
        }
        
        /// <summary>
        /// A null predicate counts as approval, so a missing pre-hook lets the operation proceed.
        /// </summary>
        protected bool ExecuteAction (Predicate <C> a_action, C a_item) {
            if (a_action == null) {
                return true;
            }
            return a_action.Invoke(a_item);
        }
        
        protected void ExecuteAction (Action <C> a_action, C a_item) {
            if (a_action == null) {
                return;
            }
            a_action.Invoke(a_item);
        }
        
        /// <summary>
        /// Returns default(C) when the pre-add hook declines. On success the item is stored under
        /// its current Id and then parented to this list.
        /// </summary>
        public virtual C Add(C a_obj) {            
            if (ExecuteAction (m_preAdd, a_obj) == false) {
                return default(C);
            }
            m_sortedList.Add(a_obj.Id, a_obj);
            ExecuteAction (m_postAdd, a_obj);
            return a_obj;
        }
        
        /// <summary>
        /// The key is ignored, and the item is stored under its own Id.
        /// </summary>
        public virtual void Add(string key, C value) {
            Add(value);
        }
        
        public virtual bool ContainsKey(string key) {
            return m_sortedList.ContainsKey(key);
        }
        
        public virtual ICollection<string> Keys {
            get { return m_sortedList.Keys; }
        }
        
        public virtual bool Remove(string key) {
            // A missing key throws here from the indexer instead of returning false.
            C item = this[key];
            
            // A declined pre-remove leaves the item and its Parent untouched.
            if (ExecuteAction (m_preRemove, item) == false) {
                return false;
            }
            
            bool bRes = m_sortedList.Remove(key);
            ExecuteAction (m_postRemove, item);
            
            return bRes;
        }
        
        public virtual bool TryGetValue(string key, out C value) {
            return m_sortedList.TryGetValue(key, out value);
        }
        
        public virtual ICollection<C> Values {
            get { return m_sortedList.Values; }
        }
        
        public virtual C this[string key] {
            // The setter writes straight into the dictionary without running any hook, so Parent
            // is not changed and the key need not match the item's Id.
            get { return m_sortedList[key]; }
            set { m_sortedList[key] = value; }
        }
        
        public virtual void Add(KeyValuePair<string, C> item) {
            Add(item.Value);
        }
        
        public virtual void Clear() {
            // Pre-remove results are ignored here, so no hook can veto clearing. The post-remove
            // hook runs for each item before the dictionary is emptied.
            foreach (var item in Values) {
                ExecuteAction (m_preRemove, item);
                ExecuteAction (m_postRemove, item);
            }
            m_sortedList.Clear();
        }
        
        public virtual bool Contains(KeyValuePair<string, C> item) {
            return m_sortedList.Contains(item);
        }
        
        public virtual void CopyTo(KeyValuePair<string, C>[] array, int arrayIndex) {
            m_sortedList.CopyTo(array, arrayIndex);
        }
        
        public virtual int Count {
            get { return m_sortedList.Count; }
        }
        
        public virtual bool IsReadOnly {
            get { return false; }
        }
        
        public virtual bool Remove(KeyValuePair<string, C> item) {
            return Remove(item.Key);
        }
      
        public virtual IEnumerator<KeyValuePair<string, C>> GetEnumerator() {
            return m_sortedList.GetEnumerator();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator() {
            return ((System.Collections.IEnumerable)m_sortedList).GetEnumerator();
        }

        /// <summary>
        /// Moves an entry from the old key to the new one. Example with keys {a, b}: ("a", "c")
        /// gives {b, c} and true, while ("a", "a") and ("x", "c") give false. ("a", "b") throws
        /// under strict checking and returns false otherwise.
        /// </summary>
        public virtual bool PreUpdateId(string a_sOld, string a_sNew) {
            if (m_sortedList.ContainsKey(a_sOld) == false) {
                return false;
            }
            if (a_sOld.Equals(a_sNew)) {
                return false;
            }
            if (m_sortedList.ContainsKey(a_sNew)) {
                if (m_bStrictIdCheck) {
                    throw new domExceptionBadName(Strings.s71632002, a_sNew);
                }
                return false;
            }
            // The new key is added before the old one is removed, so an exception from Add leaves
            // the old entry in place.
            m_sortedList.Add(a_sNew, m_sortedList[a_sOld]);
            m_sortedList.Remove(a_sOld);
            return true;
        }
        
        public virtual void PostUpdateId(string a_sOld, string a_sNew) {
        }

        void IDictionary.Add(object key, object value) {
            // As with the generic overload, the key is ignored: Add("x", item with Id "y") stores
            // the item under "y".
            Add(key.ToString(), (C)value);
        }

        void IDictionary.Clear() {
            Clear();
        }

        bool IDictionary.Contains(object key) {
            return m_sortedList.ContainsKey(key.ToString());
        }

        IDictionaryEnumerator IDictionary.GetEnumerator() {
            return new domDictionaryEnumerator<C>(m_sortedList.GetEnumerator());
        }

        /// <summary>
        /// Adapts the generic pair enumerator to the non-generic dictionary enumerator. Entry and
        /// Current build a fresh DictionaryEntry from the current pair on each read.
        /// </summary>
        class domDictionaryEnumerator<V> : IDictionaryEnumerator {
            readonly IEnumerator<KeyValuePair<string, V>> m_parent;
            public domDictionaryEnumerator(IEnumerator<KeyValuePair<string, V>> a_parent) {
                m_parent = a_parent;
            }
            public DictionaryEntry Entry {
                get { return new DictionaryEntry(m_parent.Current.Key, m_parent.Current.Value); }
            }
            public object Key {
                get { return m_parent.Current.Key; }
            }
            public object Value {
                get { return m_parent.Current.Value; }
            }
            public object Current {
                get { return new DictionaryEntry(m_parent.Current.Key, m_parent.Current.Value); }
            }
            public bool MoveNext() {
                return m_parent.MoveNext();
            }
            public void Reset() {
                m_parent.Reset();
            }
        }

        bool IDictionary.IsFixedSize {
            get { return false; }
        }

        bool IDictionary.IsReadOnly {
            get { return IsReadOnly; }
        }

        ICollection IDictionary.Keys {
            // Returns a copy, so later changes to the map do not show in it.
            get { return new System.Collections.Generic.List<string>(m_sortedList.Keys); }
        }

        void IDictionary.Remove(object key) {
            Remove(key.ToString());
        }

        ICollection IDictionary.Values {
            // Also a snapshot copy, here of the values.
            get { return new List<C>(Values); }
        }

        object IDictionary.this[object key] {
            get { return this[key.ToString()]; }
            set { this[key.ToString()] = (C)value; }
        }

        void ICollection.CopyTo(Array array, int index) {
            // A non-generic array of another element type receives DictionaryEntry values.
            KeyValuePair<string, C>[] pairs = array as KeyValuePair<string, C>[];
            if (pairs != null) {
                CopyTo(pairs, index);
                return;
            }
            // index advances once per entry, so the target needs Count free slots from the
            // starting index.
            foreach (KeyValuePair<string, C> pair in m_sortedList) {
                array.SetValue(new DictionaryEntry(pair.Key, pair.Value), index++);
            }
        }

        int ICollection.Count {
            get { return Count; }
        }

        bool ICollection.IsSynchronized {
            get { return false; }
        }

        object ICollection.SyncRoot {
            get { return this; }
        }
    }
    
    public class domMapListOfNamed<C>:domMapList<C>, IMapListOfNamed <C>, IParentOfNamed
    where C : INamed, IChild {
        /// <summary>
        /// Second index keyed by Name. This class writes its dictionary directly to keep it in step
        /// with the Id index.
        /// </summary>
        private domByNameHelper<C> m_byNameHelper;

        public domMapListOfNamed() {
            // The helper is created after the base constructor has assigned the hooks; the pre-add
            // delegate reaches it only when invoked, not when assigned.
            m_byNameHelper = new domByNameHelper <C> (this);
        }
        
        public IMapList <C> ByName {
            get { return m_byNameHelper; }
        }
        
        public bool ContainsName (string a_name) {
            return m_byNameHelper.ContainsKey(a_name);
        }
        
        protected override void AssignDefaultActions() {
            base.AssignDefaultActions();
            
            // Replaces only the base pre-add and keeps the Parent hooks. Duplicate Ids throw here
            // whatever m_bStrictIdCheck says, and duplicate names always throw.
            m_preAdd = delegate(C a_item) {
                if (this.m_sortedList.ContainsKey(a_item.Id)) {                    
                    throw new domExceptionBadName (Strings.s71632002, a_item.Id);
                }
                if (ContainsName(a_item.Name)) {
                    throw new domExceptionBadName(Strings.s71632001, a_item.Name);  
                }
                return true;
            };
        }
        
        public override C Add(C a_obj) {            
            if (ExecuteAction (m_preAdd, a_obj) == false) {
                return default(C);
            }
            // Both indexes receive the item before the post-add hook parents it.
            m_byNameHelper.m_sortedList.Add(a_obj.Name, a_obj);
            m_sortedList.Add(a_obj.Id, a_obj);
            ExecuteAction (m_postAdd, a_obj);            
            return a_obj;
        }
        
        public override void Add(KeyValuePair<string, C> item) {
            Add(item.Value);
        }
        
        public override void Clear() {
            m_byNameHelper.m_sortedList.Clear();
            base.Clear();
        }
        
        public override bool Remove(KeyValuePair<string, C> item) {
            return Remove(item.Value.Id);
        }
        
        public override void Add(string key, C value) {
            Add(value);
        }
        
        public override bool Remove(string key) {
            // The item is looked up by Id to get its Name, so its entry in the name index can be
            // removed too.
            C item = this[key];
            
            if (ExecuteAction (m_preRemove, item) == false) {
                return false;
            }
                        
            m_byNameHelper.m_sortedList.Remove(item.Name);
            bool bRes = m_sortedList.Remove(key);

            ExecuteAction (m_postRemove, item);                
            
            return bRes;
        }
        
        /// <summary>
        /// Re-keys the name index only and leaves the Id index untouched. It returns false for an
        /// unknown or unchanged name, and throws if the new name is taken, whatever the
        /// strict-check setting.
        /// </summary>
        public virtual bool PreUpdateName(string a_sOld, string a_sNew) {
            IDictionary<string, C> d = m_byNameHelper.m_sortedList;
            
            if (d.ContainsKey(a_sOld) == false) {
                return false;
            }
            if (a_sOld.Equals(a_sNew)) {
                return false;
            }
            if (d.ContainsKey(a_sNew)) {
                throw new domExceptionBadName(Strings.s71632001, a_sNew);
            }
            d.Add(a_sNew, d[a_sOld]);
            d.Remove(a_sOld);
            return true;
        }
        
        public virtual void PostUpdateName(string a_sOld, string a_sNew) {
        }
        
        /// <summary>
        /// A view of the owner keyed by name. Its hooks are null, so items are not parented to the
        /// helper. Adds, removes and clears are routed to the owner so both indexes change
        /// together, while lookups read its own dictionary.
        /// </summary>
        class domByNameHelper<C1>:domMapList<C1> 
        where C1: INamed, IChild {
            readonly domMapListOfNamed<C1> m_parent;
            
            public domByNameHelper (domMapListOfNamed <C1> a_parent) {
                m_parent = a_parent;
            }
            
            /// <summary>
            /// All hooks stay null. This runs from the base constructor, before m_parent is
            /// assigned.
            /// </summary>
            protected override void AssignDefaultActions () {
                m_preRemove = null;
                m_preAdd = null;
                m_postRemove = null;
                m_postAdd = null;
            }
            
            public override C1 Add(C1 a_obj) {
                return m_parent.Add (a_obj);
            }

            public override void Add(string key, C1 a_value) {
                m_parent.Add(a_value);
            }
                        
            public override bool Remove(string a_key) {
                // The key here is a name. It is translated to the item's Id for the owner's
                // Remove, and an unknown name throws from the indexer.
                return m_parent.Remove (this[a_key].Id);
            }
            
            public override void Add(KeyValuePair<string, C1> a_item) {
                m_parent.Add (a_item.Value);
            }
            
            public override void Clear() {
                m_parent.Clear();
            }
            
            public override bool IsReadOnly {
                get { return m_parent.IsReadOnly; }
            }
            
            public override bool Remove(KeyValuePair<string, C1> a_item) {
                return m_parent.Remove (a_item.Value.Id);
            }
        }
    }
}
