/*
 * Checks how the SDK answers missing or invalid input, each test over a fresh copy of the sample
 * map. Lookups by name or number return null or false, and a handle left stale by deletion yields
 * nothing. Bad arguments or query texts throw specific exceptions and leave earlier state in
 * place. The tests share the Sdk collection, so xUnit runs them one after another.
 */
using System;
using TalteVel;
using TalviBex;
using ValtaVo.ValtaVo;
using ValtaVo.ValtaVo.Data;
using ValtaVo.ValtaVo.Resources;
using Xunit;

namespace Sdk.Tests
{
	/// <summary>
	/// The rules and error paths that the SDK's jobs rest on: what a caller gets for a missing
	/// class, field, object, list or query, and for a query text the host cannot read.
	/// </summary>
	[Collection("Sdk")]
	public class SdkRulesTests
	{
		[Fact]
		public void MissingClassFieldAndValue_GiveNothing()
		{
			using (SdkMap map = new SdkMap())
			{
				Classes classes = map.Document.Classes;
				Assert.Null(classes["Rivers"]);
				Assert.False(classes.Contains(9u));
				Fields fields = classes["Roads"].Subclasses["Street"].Fields;
				Assert.Null(fields["Width"]);
				Assert.False(fields.Contains(111));
				string text;
				// A missing value is reported by a false return, not an exception.
				Assert.False(map.Object("Station").FieldValues.GetTextValue(100, out text));
			}
		}

		[Fact]
		public void DeletedObject_IsNoLongerFound_AndItsFieldsCannotBeRead()
		{
			using (SdkMap map = new SdkMap())
			{
				IXgoApi api = map.Application.Api;
				MapObject station = map.Object("Station");
				Assert.True(api.DeleteObject(map.Document.ID, station.Handle));
				Assert.Null(map.Object("Station"));
				Assert.False(api.GetObjectFromID(map.Document.ID, station.ID).IsValid());
				// The MapObject fetched before deletion keeps its old handle; Edit on it returns
				// null instead of throwing.
				Assert.Null(station.Edit());
			}
		}

		[Fact]
		public void FieldsContainer_OverAnObjectsFields_ReadsAndSavesThem()
		{
			using (SdkMap map = new SdkMap())
			{
				MapObject lane = map.Object("West Lane");
				GEOHFIELD handle = map.Application.Api.Fields_Get(map.Document.ID, lane.Handle);
				ObjectFieldsContainer fields = map.Application.ObjectsFactory.CreateFieldsContainer(map.Document.ID, handle, true);
				Assert.Equal(new uint[] { 1, 2 }, new[] { fields.ClassID, fields.SubclassID });
				double speed;
				Assert.True(fields.GetNumericValue(100, out speed));
				Assert.Equal(30.0, speed);
				// A default GEOHFIELD is refused at construction with InvalidParameterException.
				Assert.Throws<InvalidParameterException>(() => map.Application.ObjectsFactory.CreateFieldsContainer(map.Document.ID, new GEOHFIELD(), true));
			}
		}

		[Fact]
		public void InvalidQueryText_IsReported_AndLeavesTheQueryAsItWas()
		{
			using (SdkMap map = new SdkMap())
			{
				FreeQuery query = new FreeQuery(map.Application.Api, map.Document.ID);
				string error = "";
				Assert.False(query.IsTextOK("Speed >= ", ref error));
				Assert.NotEqual("", error);
				Assert.False(query.IsTextOK("Altitude > 3"));
				query.SetText("Speed = 50");
				// A failed SetText throws, records the parse error and keeps the previous text, so
				// Execute still runs Speed = 50.
				Assert.Throws<ErrorInQueryStatementException>(() => query.SetText("Speed 50"));
				Assert.NotEqual("", query.LastParseError);
				Assert.Equal("Speed = 50", query.Text);
				Assert.True(query.Execute());
				Assert.Equal(4u, map.Document.Selection.Count);

				StoredQuery fast = map.Document.Queries["Fast roads"];
				Assert.Throws<ErrorInQueryStatementException>(() => fast.Text = "Speed >");
				// A rejected assignment does not mark the stored query modified.
				Assert.False(fast.Modified);
				Assert.Null(map.Document.Queries["Slow roads"]);
			}
		}

		[Fact]
		public void Lists_RefuseATakenName_AndIteratorsAMissingOne()
		{
			using (SdkMap map = new SdkMap())
			{
				NamedObjectLists lists = map.Document.NamedObjectLists;
				// Adding a name already in use returns null rather than a second list.
				Assert.Null(lists.Add("Motorways"));
				Assert.False(lists.Remove("Nowhere"));
				Assert.Null(lists["Nowhere"]);
				ObjectsIterator objects = map.Document.GetObjects();
				Assert.Throws<InvalidParameterException>(() => objects.SetNamedListIterator("Nowhere"));
				objects.SetNamedListIterator("Motorways");
				MapObject first;
				Assert.True(objects.MoveNext(out first));
				// Once MoveNext has run, switching the iterator's kind throws.
				Assert.Throws<CannotChangeIteratorWhileRunningException>(() => objects.SetAllObjectsIterator());
			}
		}
	}
}
