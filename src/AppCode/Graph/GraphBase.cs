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
            this.Init(description, title, types);
        }

        private void Init(string graphDescription, string graphTitle, ICollection graphTypes)
        {
            this.description = graphDescription;
            this.title = graphTitle;
            this.types = graphTypes;
            this.zedGraphControl = new ZedGraphControl();
        }

        public PaneBase Pane
        {
            get
            {
                PaneBase pane = this.zedGraphControl.GraphPane;
                return pane;
            }
        }

        public MasterPane MasterPane
        {
            get
            {
                MasterPane pane = this.zedGraphControl.MasterPane;
                return pane;
            }
        }

        public GraphPane GraphPane
        {
            get
            {
                GraphPane pane = this.zedGraphControl.GraphPane;
                return pane;
            }
        }

        public virtual string Description
        {
            get
            {
                string str = this.description;
                return str;
            }
        }

        public virtual string Title
        {
            get
            {
                string str = this.title;
                return str;
            }
        }

        public virtual ICollection Types
        {
            get
            {
                ICollection collection = this.types;
                return collection;
            }
        }

        public ZedGraphControl ZedGraphControl
        {
            get
            {
                ZedGraphControl control = this.zedGraphControl;
                return control;
            }
        }
    }
}
