/*
 * Base for chart classes: it stores a description, a title and a collection of graph types, and
 * creates one ZedGraphControl per instance whose panes it exposes. The three constructors differ
 * only in how the types arrive, and all finish in Init. LoadBarGraph relies on this by adding
 * ZedGraphControl to a panel and showing Description.
 */
using System.Collections;
using ZedGraph;

/// <summary>
/// 图表基础类
/// </summary>
namespace Com.TELMEBEX.AppCode.Graph
{
    public abstract class GraphBase : IGraph
    {
        protected string description;
        protected string title;
        protected ICollection types;
        private ZedGraphControl zedGraphControl;

        public GraphBase(string description, string title, GraphType type)
        {
            // A single type or a pair is wrapped in a new ArrayList, so with these two
            // constructors Types holds one or two elements.
            ArrayList list = new ArrayList();
            list.Add(type);
            this.Init(description, title, list);
        }

        public GraphBase(string description, string title, GraphType type, GraphType type2)
        {
            ArrayList list = new ArrayList();
            list.Add(type);
            list.Add(type2);
            this.Init(description, title, list);
        }

        public GraphBase(string description, string title, ICollection types)
        {
            // The caller's collection is stored by reference, so later changes to it show through
            // Types.
            this.Init(description, title, types);
        }

        private void Init(string graphDescription, string graphTitle, ICollection graphTypes)
        {
            this.description = graphDescription;
            this.title = graphTitle;
            this.types = graphTypes;
            // Each instance gets its own control, so two charts never share panes.
            this.zedGraphControl = new ZedGraphControl();
        }

        /// <summary>
        /// Pane returns the same GraphPane object as GraphPane, typed as its PaneBase base.
        /// </summary>
        public PaneBase Pane
        {
            get
            {
                return this.zedGraphControl.GraphPane;
            }
        }

        public MasterPane MasterPane
        {
            get
            {
                return this.zedGraphControl.MasterPane;
            }
        }

        public GraphPane GraphPane
        {
            get
            {
                return this.zedGraphControl.GraphPane;
            }
        }

        public virtual string Description
        {
            get
            {
                return this.description;
            }
        }

        public virtual string Title
        {
            get
            {
                return this.title;
            }
        }

        public virtual ICollection Types
        {
            get
            {
                return this.types;
            }
        }

        public ZedGraphControl ZedGraphControl
        {
            get
            {
                return this.zedGraphControl;
            }
        }
    }
}
