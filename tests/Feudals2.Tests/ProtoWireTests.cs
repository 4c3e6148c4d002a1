/*
 * Checks that messages written with toByteArray read back field for field, and that the parser
 * keeps what these tests rely on: it skips fields it does not know, and it tells unset fields from
 * fields set to their default. The bytes field is made testable by a probe message whose schema
 * text is registered before any test builds one.
 */
using System.IO;
using Com.synelix.proto;
using SilentOrbit.ProtocolBuffers;
using Xunit;

namespace Feudals2.Tests
{
  // The wire rules the static data, the map and the websocket pushes rest on.
  public class ProtoWireTests
  {
    // a message with a bytes field (none of the protocol's has one) around a protocol message
    public class WireProbe : Message<WireProbe>
    {
      /// <summary>
      /// Blob and Map take their field numbers 1 and 2 from the schema text registered in the
      /// static constructor, not from anything in this class.
      /// </summary>
      public byte[] Blob { get => G<byte[]>(); set => S(value); }
      public WorldMapAnswer Map { get => G<WorldMapAnswer>(); set => S(value); }
    }

    /// <summary>
    /// A static constructor runs before the first instance is made, so the schema exists before any
    /// test creates a WireProbe.
    /// </summary>
    static ProtoWireTests()
    {
      ProtoSchema.Add("message WireProbe { bytes Blob = 1; WorldMapAnswer Map = 2; }");
    }

    [Fact]
    public void NestedMessageReadsBackTheSame()
    {
      // The negative int, the negative 64-bit time and, further down, the non-ASCII city name each
      // check a different encoding path: signed varints and UTF-8 strings.
      var cell = new WorldMapCell { RelativeAddress = 3, City = new WorldMapCityObject { CityId = 77, CityUserId = -5, CityLastAttackTime = -1234567890123L } };
      var sector = WorldMapSector.newBuilder().setSectorAddress(12).setSectorType(1).setSectorVersion(2).build();
      sector.Cells.Add(cell);
      sector.CityNames.Add(new WorldMapIntStringDict { Key = 77, Value = "Город ☼" });
      var answer = new WorldMapAnswer { Protocol = new WorldMapProtocol { MapTileWidth = 1000 } };
      answer.Sectors.Add(sector);
      // A second sector holding only its address checks that repeated entries keep their order and
      // that a nearly empty message survives too.
      answer.Sectors.Add(new WorldMapSector { SectorAddress = 13 });
      // Bytes 0 and 255 are the lowest and highest byte values, so the blob's length prefix cannot
      // be mistaken for its content.
      var probe = new WireProbe { Blob = new byte[] { 0, 255, 7 }, Map = answer };

      var back = WireProbe.Deserialize(probe.toByteArray());

      Assert.Equal(new byte[] { 0, 255, 7 }, back.Blob);
      Assert.Equal(1000, back.Map.Protocol.MapTileWidth);
      Assert.Equal(2, back.Map.Sectors.Count);
      Assert.Equal(13, back.Map.Sectors[1].SectorAddress);
      var s = back.Map.Sectors[0];
      Assert.Equal(new[] { 12, 1, 2 }, new[] { s.SectorAddress, s.SectorType, s.SectorVersion });
      Assert.Equal("Город ☼", s.CityNames[0].Value);
      Assert.Equal(-5, s.Cells[0].City.CityUserId);
      Assert.Equal(-1234567890123L, s.Cells[0].City.CityLastAttackTime);
    }

    [Fact]
    public void UnknownFieldsAreSkipped()
    {
      var ms = new MemoryStream();
      ProtocolParser.WriteKey(ms, 99, Wire.LengthDelimited);
      ProtocolParser.WriteBytes(ms, new byte[] { 1, 2, 3 });
      // A value of 300 is written as two varint bytes, so skipping this field needs a multi-byte
      // varint read.
      ProtocolParser.WriteKey(ms, 98, Wire.Varint);
      ProtocolParser.WriteUInt64(ms, 300);
      ProtocolParser.WriteKey(ms, 97, Wire.Fixed32);
      ProtocolParser.WriteFixed32(ms, 5);
      ProtocolParser.WriteKey(ms, 96, Wire.Fixed64);
      ProtocolParser.WriteFixed64(ms, 6);
      // A message's bytes are only a run of fields, so appending the known message after four
      // unknown ones gives one valid input.
      ms.Write(new ServerEventInfo { EventId = 42, Status = ServerEventStatus.SES_EXECUTED }.toByteArray());

      var info = ServerEventInfo.fromByteArray(ms.ToArray());

      Assert.Equal(42, info.getEventId());
      Assert.Equal(ServerEventStatus.SES_EXECUTED, info.getStatus());
    }

    [Fact]
    public void HasIsFalseOnlyForUnsetFields()
    {
      // CityState is set to 0 on purpose, to show that a field set to its default still counts as
      // set after the round trip.
      var cell = WorldMapCell.fromByteArray(new WorldMapCell { City = new WorldMapCityObject { CityId = 9, CityState = 0 } }.toByteArray());
      var empty = WorldMapCell.fromByteArray(new WorldMapCell().toByteArray());

      Assert.True(cell.hasCity());
      Assert.True(cell.City.hasCityState());
      Assert.False(cell.City.hasMapImageId());
      // An unset number reads as 0, so only hasMapImageId can tell it apart from a real zero.
      Assert.Equal(0, cell.City.MapImageId);
      Assert.False(empty.hasCity());
      // Calling hasCityId on an absent City relies on the getter answering an empty message rather
      // than null.
      Assert.False(empty.City.hasCityId());
    }
  }
}
