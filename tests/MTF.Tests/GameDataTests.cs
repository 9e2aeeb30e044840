/*
 * Checks the game-data layer: enum sets and items looked up by key and by name, sheets read from
 * CSV with enum columns resolved, enum items saved by key through FullSerializer, the shipped sets
 * and sheets, and localization fallback. Before each test, the constructor writes a two-fruit set,
 * a sheet asset and its CSV under the Resources folder of the test output, then registers the
 * set's key. The remaining tests read the shipped data found there.
 */
using System;
using System.IO;
using FullSerializer;
using Newtonsoft.Json.Linq;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Helpers.CommaSeperatedValues;
using Pelsara.Framework.Sheets;
using Pelsara.Localizations;
using Pelsara.MTF.Sheets;
using UnityEngine;
using Xunit;
using EnumSet = Pelsara.Framework.Enums.Enum;

namespace MTF.Tests
{
    public class DataTestFruit : EnumItem
    {
    }

    public class DataTestFruits : Enum<DataTestFruit>
    {
    }

    [Serializable]
    public class DataTestFruitRecord
    {
        /// <summary>
        /// The CSV header "Fruit" feeds this field, turning each cell into the fruit item of that
        /// name.
        /// </summary>
        [SerializeField, Column(Name = "Fruit")]
        private DataTestFruit fruit;

        /// <summary>
        /// Optional column: an empty cell leaves the array null, as the second row shows.
        /// </summary>
        [SerializeField, Column(Name = "Goes With", Optional = true)]
        private DataTestFruit[] goesWith;

        [SerializeField, Column(Name = "Weight")]
        private float weight;

        public DataTestFruit Fruit => fruit;
        public DataTestFruit[] GoesWith => goesWith;
        public float Weight => weight;
    }

    public class DataTestFruitSheet : Sheet<DataTestFruitRecord>
    {
        public override string DocumentUrl => "";
        /// <summary>
        /// The worksheet is named Fruit; the rows come from the CSV under Sheets that carries the
        /// class's name.
        /// </summary>
        public override string WorksheetName => "Fruit";
    }

    [Serializable]
    public class DataTestBasket
    {
        /// <summary>
        /// Saved by FullSerializer in the round-trip test, which expects the item's key in the
        /// output.
        /// </summary>
        public DataTestFruit fruit;
    }

    [Collection("Engine")]
    public class GameDataTests
    {
        /// <summary>
        /// Fixed keys: the registry key for the set and the enumItemGuid of each item.
        /// </summary>
        private const string FruitsKey = "9f0c2d4e6a8b4c1d9e7f5a3b1c0d2e4f";
        private const string AppleKey = "1a2b3c4d5e6f47a8b9c0d1e2f3a4b5c6";
        private const string PearKey = "6c5b4a3f2e1d4c0b9a8f7e6d5c4b3a2f";

        /// <summary>
        /// Test data is written into, and shipped data read from, Resources beside the test
        /// binaries.
        /// </summary>
        private static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public GameDataTests()
        {
            // Resets the engine before the registry is used, so each test starts from a fresh
            // engine world.
            EngineLoop.Reset();
            // A set of the tests' own item type, written next to the shipped data.
            string type = typeof(DataTestFruit).FullName + ", " + typeof(DataTestFruit).Assembly.GetName().Name;
            // Assembly-qualified type names, so the set and items load as this assembly's test
            // types.
            string setType = typeof(DataTestFruits).FullName + ", " + typeof(DataTestFruits).Assembly.GetName().Name;
            // The set lists its items by resource path; this order makes Apple index 0 and Pear
            // index 1.
            Write("Tests/Fruits.json", "{\"$type\": \"" + setType + "\", \"items\": [\"Tests/Fruits/Apple\", \"Tests/Fruits/Pear\"]}");
            Write("Tests/Fruits/Apple.json", "{\"$type\": \"" + type + "\", \"enumItemGuid\": \"" + AppleKey + "\"}");
            Write("Tests/Fruits/Pear.json", "{\"$type\": \"" + type + "\", \"enumItemGuid\": \"" + PearKey + "\"}");
            // An empty sheet asset; its rows come from the CSV below.
            Write("Tests/DataTestFruitSheet.json", "{}");
            // The header order differs from the field order, so columns are matched by name.
            // Pear's quoted cell holds two names, and Apple's Goes With is left empty.
            Write("Sheets/DataTestFruitSheet.csv", "Fruit,Weight,Goes With\nPear,1.5,\"Apple, Pear\"\nApple,0.25,\n");
            // Maps the set key to its resource path so GetEnum can load the set.
            EnumRegistry.Register(FruitsKey, "Tests/Fruits");
        }

        private static void Write(string path, string text)
        {
            string file = Path.Combine(Root, path);
            // Creates any missing folders; an existing file is overwritten each run.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        [Fact]
        public void EnumItemIsFoundByKeyAndByName()
        {
            EnumSet fruits = EnumRegistry.GetEnum(FruitsKey);
            EnumItem pear = fruits.GetEnumItem(PearKey);

            Assert.Equal("Pear", pear.Name);
            Assert.Same(pear, EnumRegistry.FindEnumItem(typeof(DataTestFruit), "Pear"));
            // Values[1] is Pear because the set lists it second.
            Assert.Same(pear, Enum<DataTestFruit>.Values[1]);
            // An unknown key gives null rather than throwing.
            Assert.Null(fruits.GetEnumItem("no such key"));
        }

        [Fact]
        public void SheetRowIsReadWithItsEnumColumnResolved()
        {
            var sheet = Resources.Load<DataTestFruitSheet>("Tests/DataTestFruitSheet");
            EnumSet fruits = EnumRegistry.GetEnum(FruitsKey);

            Assert.Equal(2, sheet.Count);
            // Rows keep the CSV's order, so Pear is row 0.
            Assert.Same(fruits.GetEnumItem(PearKey), sheet[0].Fruit);
            Assert.Equal(1.5f, sheet[0].Weight);
            // A quoted cell keeps its commas: one item name each.
            Assert.Equal(new[] { fruits.GetEnumItem(AppleKey), fruits.GetEnumItem(PearKey) }, sheet[0].GoesWith);
            Assert.Null(sheet[1].GoesWith);
        }

        [Fact]
        public void EnumItemRoundTripsThroughSavedDataByItsKey()
        {
            var basket = new DataTestBasket { fruit = (DataTestFruit)EnumRegistry.GetEnum(FruitsKey).GetEnumItem(AppleKey) };
            var serializer = new fsSerializer();
            serializer.TrySerialize(basket, out fsData data).AssertSuccess();
            // The compressed JSON contains Apple's key, showing the item is stored by key.
            Assert.Contains(AppleKey, fsJsonPrinter.CompressedJson(data));

            DataTestBasket loaded = null;
            serializer.TryDeserialize(fsJsonParser.Parse(fsJsonPrinter.CompressedJson(data)), ref loaded).AssertSuccess();
            // Same, not just equal: loading resolves the key to the registered item instance.
            Assert.Same(basket.fruit, loaded.fruit);
        }

        [Fact]
        public void ShippedSetsFindEveryItemByKeyAndByName()
        {
            // Every registered set whose classes are in the build loads, with each item under its key.
            foreach (string[] row in CommaSeperatedValuesReader.Read(File.ReadAllText(Path.Combine(Root, "Enums/EnumRegistry.csv"))))
            {
                // Skips the header row.
                if (row[0] == "Key")
                {
                    continue;
                }
                JObject set = JObject.Parse(File.ReadAllText(Path.Combine(Root, row[1] + ".json")));
                JObject[] items = new JObject[((JArray)set["items"]).Count];
                // Type.GetType returns null for a class not in this build; any set with such a
                // type is skipped rather than failing.
                bool built = Type.GetType((string)set["$type"]) != null;
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = JObject.Parse(File.ReadAllText(Path.Combine(Root, (string)set["items"][i] + ".json")));
                    built &= Type.GetType((string)items[i]["$type"]) != null;
                }
                if (!built)
                {
                    continue;
                }
                EnumSet loaded = EnumRegistry.GetEnum(row[0]);
                for (int i = 0; i < items.Length; i++)
                {
                    EnumItem item = loaded.GetEnumItem((string)items[i]["enumItemGuid"]);
                    // Each item's name is the file name at the end of its resource path.
                    Assert.Equal(Path.GetFileName((string)set["items"][i]), item.Name);
                    Assert.Same(item, EnumRegistry.FindEnumItem(item.GetType(), item.Name));
                }
            }
        }

        [Fact]
        public void ShippedSheetsLoadTheirRows()
        {
            // Expected values from the shipped sheets; changing the data files changes these.
            Assert.Equal(20, GeneralSheet.Gift.CoinsPerGiftBracket2);
            Assert.Equal(0.3f, GeneralSheet.Telegraphing.Threshold);
            Assert.Equal(4, MinigameSettingsSheet.PianoTiles.BonusTilesLength);
            Assert.Equal(20, PlayerLevelSheet.Instance.Count);
            Assert.Equal(75, PlayerLevelSheet.GetCoinReward(1));
            Assert.Equal(0.4f, DroppingsSheet.GetShowWhenUrgencyUnder(1));
        }

        [Fact]
        public void MissingTranslationFallsBackToItsKey()
        {
            Assert.Equal("Owned", LocalizationKeys.StoreOwned.Localized);
            Assert.Equal("Level 3", LocalizationKeys.LevelInformationLevel.FormatLocalized(3));
            // A key with no translation returns the key text itself.
            Assert.Equal("NO.SUCH.KEY", new LocalizationKey("NO.SUCH.KEY").Localized);
            // A null string localizes to null.
            Assert.Null(((string)null).Localize());
        }
    }
}
