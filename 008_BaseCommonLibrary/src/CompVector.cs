using System;

namespace BaseCommonLibrary
{
	[Serializable]
	public enum CompassDirection { NE, SE, SW, NW }
	
	[Serializable]
	public enum Direction { Clockwise, Counterclockwise }

	[Serializable]
	public enum PointPosition { Nowhere, Left, Right, Between, Beyond, Behind, Origin, Destination }
}
