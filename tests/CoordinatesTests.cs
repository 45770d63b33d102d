using System;
using Xunit;
using ZENDALOR;

namespace Tests
{
	public class CoordinatesTests
	{
		// Job: the Coordinates window's formatting tab builds a format from the chosen expressions, then
		// parses a string into latitude/longitude, writes a point back, and rejects a malformed string.
		[Fact]
		public void FormatParsesWritesBackAndRejectsMalformed()
		{
			CoordinateFormat chosen = CoordinateFormat.Telegram15e;
			var format = new CoordinateFormat(chosen.Expression, chosen.LatitudeExpression, chosen.LongitudeExpression);

			Coordinate point = format.Parse("554500N0373600E");
			Assert.Equal(55.75, point.Latitude, 6);
			Assert.Equal(37.6, point.Longitude, 6);

			Assert.Equal("483000N1353000E", format.ToString(Coordinate.FromGeographical(48.5, 135.5)));

			var e = Assert.Throws<CoordinateFormatException>(() => format.Parse("55X500N0373600E"));
			Assert.Equal(2, e.StringPosition);
			Assert.Equal("55X500N0373600E", e.Value);
		}

		// South and west markers give negative latitude and longitude.
		[Fact]
		public void SouthAndWestParseNegative()
		{
			Coordinate point = CoordinateFormat.Telegram15e.Parse("554500S0373600W");
			Assert.Equal(-55.75, point.Latitude, 6);
			Assert.Equal(-37.6, point.Longitude, 6);
		}

		// The telegram writer rounds seconds and carries them into minutes and degrees.
		[Fact]
		public void Telegram11CarriesRoundedSecondsIntoDegrees()
		{
			Assert.Equal("5600С03800В", CoordinateFormat.Telegram11.ToString(Coordinate.FromGeographical(55.9999, 37.99999)));
		}

		// TryParse of the default format answers false for a malformed string instead of throwing.
		[Fact]
		public void TryParseRejectsMalformed()
		{
			Coordinate point;
			Assert.True(Coordinate.TryParse("4830С13530В", out point));
			Assert.Equal(48.5, point.Latitude, 6);
			Assert.False(Coordinate.TryParse("48X0С13530В", out point));
		}
	}
}
