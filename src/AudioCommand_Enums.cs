/*
 * Choose whether an audio sub-item is a clip or an item, and how sub-items are picked.
 */
using System;

public enum AudioSubItemType
{
	Clip = 0,
	Item = 1
}

public enum AudioPickSubItemMode
{
	Disabled,
	Random,
	RandomNotSameTwice,
	Sequence,
	SequenceWithRandomStart,
	AllSimultaneously,
	TwoSimultaneously,
	StartLoopSequenceWithFirst,
	RandomNotSameTwiceOddsEvens,
}
