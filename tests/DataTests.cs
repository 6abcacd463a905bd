/*
 * Exercises the data layer without booting the game. It covers an XML database round trip through
 * files, the streaming-assets path helper that reports through an event, the cached store result
 * that gathers and sorts a mini game's items, and the repositories for items, image IDs, atlases
 * and sprites. The private helpers at the bottom build mini games, items, sprite locations,
 * image-ID contexts and sprite-packer atlases, so each test assembles only what it needs. Only the
 * first test uses the file system, and only the streaming-assets test drives the Host frame loop,
 * which it resets first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SimpleSpritePacker;
using UnityEngine;
using WelbeVel.Data.Common;
using WelbeVel.Data.Entities;
using WelbeVel.Data.Images;
using WelbeVel.Data.Images.SpritePacker;
using WelbeVel.Data.UnityCommon;
using WelbeVel.Modules.Database.Config;
using Xunit;

namespace WelbeVel.Tests
{
    public class DataTests
    {
        /// <summary>
        /// One spa mini game with one option holding one item, plus one color code. The item's
        /// fields all have distinct values, so the hyphen-joined ToString checked below shows each
        /// field and its position.
        /// </summary>
        private const string DATABASE_XML =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><Database><MiniGames><MiniGame><ID>Spa</ID><MiniGameOptions>" +
            "<MiniGameOption><ID>Option1</ID><Items><Item><UniqueID>A</UniqueID><DisplayName>Mask</DisplayName><Cost>25</Cost>" +
            "<RestrictionLevel>2</RestrictionLevel><ImageID>I</ImageID><AtlasName>At</AtlasName><SpriteName>Sp</SpriteName></Item>" +
            "</Items></MiniGameOption></MiniGameOptions></MiniGame></MiniGames>" +
            "<ColorCodes><ColorCode><ColorID>Face1</ColorID><HexValue>ff0000</HexValue></ColorCode></ColorCodes></Database>";

        [Fact]
        public void DatabaseFileIsReadAndWrittenBackThroughTheXmlWrapper()
        {
            // A fresh folder name per run keeps repeated or parallel runs apart, and the finally
            // block deletes it recursively even when an assertion throws.
            string folder = Path.Combine(Path.GetTempPath(), "welbevel-data-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string source = Path.Combine(folder, "Database.xml");
                string copy = Path.Combine(folder, "Copy.xml");
                File.WriteAllText(source, DATABASE_XML);
                // DataModifiable routes Read and Write through the wrapper that DataFactory
                // returns for the Xml type.
                IModifiable modifiable = new DataModifiable(new DataFactory().GetWrapper(DataType.Xml));

                Database read = modifiable.Read<Database>(source);
                modifiable.Write(copy, read, false);
                // The second write goes to a path that already holds a copy, so the file read back
                // must still parse as a single database.
                modifiable.Write(copy, read, false);
                Database again = modifiable.Read<Database>(copy);

                // Both the parsed source and the re-read copy get the same checks, so a field lost
                // on write fails only for the second one.
                foreach (Database database in new[] { read, again })
                {
                    Assert.Equal("Spa", database.MiniGames[0].ID);
                    Assert.Equal("Option1", database.MiniGames[0].MiniGameOptions[0].ID);
                    // UniqueID A, DisplayName Mask, Cost 25, RestrictionLevel 2, ImageID I,
                    // AtlasName At and SpriteName Sp, joined by hyphens in that order.
                    Assert.Equal("A-Mask-25-2-I-At-Sp", database.MiniGames[0].MiniGameOptions[0].Items[0].ToString());
                    Assert.Equal("Face1", database.ColorCodes[0].ColorID);
                    Assert.Equal("ff0000", database.ColorCodes[0].HexValue);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void StreamingAssetsPathIsReportedOnALaterFrame()
        {
            // Resetting the host clears frames left by other tests, so the single Step below is
            // the first frame after GeneratePath.
            Host.Reset();
            var runner = new GameObject("Runner").AddComponent<EmptyMonoBehaviour>();
            var convertPath = new ConvertStreamAssetsPath("Database.xml", "Database", runner, true);
            var results = new List<string>();
            // The handler is attached before GeneratePath, because the result comes only through
            // this event.
            convertPath.OnResult += (sender, e) => results.Add(e.Result);

            convertPath.GeneratePath();
            // Nothing is reported during the call itself; the path arrives once the host advances
            // a frame.
            Assert.Empty(results);

            Host.Step();
            Assert.Equal(new[] { Application.streamingAssetsPath + "/Database.xml" }, results);
        }

        [Fact]
        public void CachedStoreResultCollectsEveryOptionsItemsAtOnce()
        {
            // Option1 holds a (level 2) and b (level 0), and Option2 holds c (level 1) and d
            // (level 0).
            var result = new CachedStoreResult(MiniGameWithItems());
            int completed = 0;
            result.OnCachingComplete += () => completed++;

            // One call gathers all options at once, sets CachingCompleted and raises
            // OnCachingComplete exactly once.
            result.GetEverythingAndChacheIt();

            Assert.True(result.CachingCompleted);
            Assert.Equal(1, completed);
            // The unsorted list follows option order, then item order within each option.
            Assert.Equal(new[] { "a", "b", "c", "d" }, result.ReturnUnsortedList().Select(i => i.UniqueID));
        }

        [Fact]
        public void CachedStoreResultSortsByLevelKeepingDatabaseOrderWithinALevel()
        {
            var result = new CachedStoreResult(MiniGameWithItems());
            result.GetEverythingAndChacheIt();

            // Ascending RestrictionLevel: b and d share level 0 and keep database order, so b
            // comes before d, then c at 1, then a at 2.
            List<Item> sorted = result.ReturnSortedList(SortType.ByLevel);

            Assert.Equal(new[] { "b", "d", "c", "a" }, sorted.Select(i => i.UniqueID));
            // Sorting returns a new order and leaves the cached unsorted list as it was.
            Assert.Equal(new[] { "a", "b", "c", "d" }, result.ReturnUnsortedList().Select(i => i.UniqueID));
        }

        [Fact]
        public void DeletingAnItemThroughTheRepositoryRemovesIt()
        {
            var repository = new ItemRepository(new ItemContext(new List<Item> { Item("a", 0), Item("b", 1) }, new EntitiesFactory()));

            repository.Delete(repository.Get("a"));

            Assert.Equal(new[] { "b" }, repository.GetAll().Select(i => i.UniqueID));
            // A miss on a deleted ID still returns an object whose UniqueID can be read, rather
            // than null, and it is not the deleted item.
            Assert.NotEqual("a", repository.Get("a").UniqueID);
        }

        [Fact]
        public void ImageIDLookupMissGivesNullAndARepeatedIDKeepsTheLastLocation()
        {
            SpriteLocation last = Location("Atlas2", "Sprite2");
            // The same ID is added twice, and the context keeps the location added last.
            var repository = new ImageIDRepository(ImageIDs(("Known", Location("Atlas1", "Sprite1")), ("Known", last)));

            // Unlike the atlas and sprite repositories, a miss here gives null.
            Assert.Null(repository.Get("Unknown"));
            Assert.Same(last, repository.Get("Known"));
        }

        [Fact]
        public void AtlasInfoIsFoundByAtlasNameAndAMissGivesAPlaceholderWithoutSprites()
        {
            IAtlasInfo second = Atlas("Second", "s1");
            // Both atlases contain a sprite named s1, so a correct result depends on matching the
            // atlas name and not a sprite.
            var context = new AtlasInfoContext(new AtlasInfoFactory());
            context.Add(Atlas("First", "s1"));
            context.Add(second);
            var repository = new AtlasInfoRepository(context);

            Assert.Same(second, repository.Get("Second"));
            IAtlasInfo missing = repository.Get("Missing");
            // The placeholder's name matches neither stored atlas, and its sprite list is empty.
            Assert.DoesNotContain(missing.AtlasName, new[] { "First", "Second" });
            Assert.Empty(missing.SpriteInfos);
        }

        [Fact]
        public void SpriteInfoIsFoundBySpriteNameAndAMissGivesAPlaceholderWithoutSprite()
        {
            IAtlasInfo atlasInfo = Atlas("Atlas", "s1", "s2");
            // The context wraps the atlas's own sprite list, so a found entry shares its
            // TargetSprite with the atlas entry.
            var repository = new SpriteInfoRepository(new SpriteInfoContext(new SpriteInfoFactory(), atlasInfo.SpriteInfos));

            ISpriteInfo spriteInfo = repository.Get("s2");
            Assert.Equal("s2", spriteInfo.SpriteName);
            Assert.Same(atlasInfo.SpriteInfos[1].TargetSprite, spriteInfo.TargetSprite);
            ISpriteInfo missing = repository.Get("Missing");
            Assert.DoesNotContain(missing.SpriteName, new[] { "s1", "s2" });
            // The placeholder's name matches no stored sprite, and it carries no sprite.
            Assert.Null(missing.TargetSprite);
        }

        private static MiniGame MiniGameWithItems()
        {
            // The levels make level order differ from database order and give two items the same
            // level, so sort stability can be checked.
            return new MiniGame
            {
                ID = "Spa",
                MiniGameOptions = new[]
                {
                    new MiniGameOption { ID = "Option1", Items = new[] { Item("a", 2), Item("b", 0) } },
                    new MiniGameOption { ID = "Option2", Items = new[] { Item("c", 1), Item("d", 0) } }
                }
            };
        }

        private static Item Item(string id, int level)
        {
            // Only the ID and level are set; every other item field keeps its default.
            return new Item { UniqueID = id, RestrictionLevel = level };
        }

        private static SpriteLocation Location(string atlasName, string spriteName)
        {
            var location = new SpriteLocation();
            location.SetAtlasName(atlasName);
            location.SetSpriteName(spriteName);
            return location;
        }

        private static ImageIDContext ImageIDs(params (string ImageID, SpriteLocation Location)[] entries)
        {
            var context = new ImageIDContext();
            foreach (var entry in entries)
            {
                // Entries are added in argument order, so a repeated ID is added after its earlier
                // entry.
                context.Add(entry.ImageID, entry.Location);
            }
            return context;
        }

        private static IAtlasInfo Atlas(string name, params string[] spriteNames)
        {
            // Builds an in-memory sprite-packer atlas named after the atlas, with one sprite info
            // and its own Sprite per name, and exposes it as IAtlasInfo.
            var instance = ScriptableObject.CreateInstance<SPInstance>();
            instance.name = name;
            foreach (string spriteName in spriteNames)
            {
                instance.sprites.Add(new SPSpriteInfo { name = spriteName, targetSprite = new Sprite(spriteName) });
            }
            return new SpritePackerAtlasInfo(instance);
        }
    }
}
