// Stand-in for HOTween (SequenceParms): the loops of a sequence.
namespace Holoville.HOTween
{
	public class SequenceParms
	{
		internal int loops = 1;

		// -1 loops for ever; each loop plays the parts again from the start.
		public SequenceParms Loops(int count)
		{
			loops = count;
			return this;
		}
	}
}
