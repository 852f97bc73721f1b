using System.Collections;
using System.Windows.Forms;
using Dravarix.PmlStd.PmlNet;
using Melnovo.Core.PMLNet;

[assembly: PmlNetCallable]

namespace PmlPlugin
{
    /// <summary>
    /// A PML-callable class for the tests of PMLNetEngine: a named count that raises Reached on each Add.
    /// </summary>
    [PmlNetCallable]
    public class Counter
    {
        [PmlNetCallable]
        public Counter()
        {
            Name = "";
        }

        [PmlNetCallable]
        public Counter(string name)
        {
            Name = name;
        }

        [PmlNetCallable]
        public string Name { get; set; }

        [PmlNetCallable]
        public double Count { get; set; }

        [PmlNetCallable]
        public event PMLNetDelegate.PMLNetEventHandler Reached;

        [PmlNetCallable]
        public void Assign(Counter that)
        {
            Name = that.Name;
            Count = that.Count;
        }

        [PmlNetCallable]
        public double Add(double step)
        {
            Count += step;
            Reached?.Invoke(new ArrayList { Name, Count });
            return Count;
        }

        [PmlNetCallable]
        public void Fail()
        {
            throw new PmlNetException(46, 28, "{0} failed", Name);
        }

        public override string ToString()
        {
            return Name + "=" + Count;
        }
    }

    /// <summary>
    /// PML-callable but without Assign, so LoadAssembly leaves it out.
    /// </summary>
    [PmlNetCallable]
    public class NoAssign
    {
        [PmlNetCallable]
        public NoAssign()
        {
        }
    }

    /// <summary>
    /// A control that a PML form can hold.
    /// </summary>
    [PmlNetCallable]
    public class Panel : UserControl
    {
        [PmlNetCallable]
        public Panel()
        {
        }

        [PmlNetCallable]
        public void Assign(Panel that)
        {
        }
    }
}
