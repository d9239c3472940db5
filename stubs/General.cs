// Náhrada (stand-in) frameworku aplikačního serveru: hodnotové typy G*, výjimky, texty zpráv, datové tabulky.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Telvovio.General
{
    /// <summary>
    /// Společné rozhraní databázových typů: parametr SQL i plněný výsledek
    /// </summary>
    public interface IGDbType
    {
        /// <summary>Hodnota pro parametr SQL (null = NULL)</summary>
        object DbValue { get; }

        /// <summary>Naplní hodnotu z výsledku SQL (null = NULL)</summary>
        void SetDbValue(object value);
    }

    public class GString : IGDbType
    {
        public GString(string value)
        {
            Value = value;
        }

        /// <summary>Prázdný řetězec s maximální délkou</summary>
        public GString(ushort maxLength)
        {
        }

        public static GString Null => new GString((string)null);

        public string Value { get; set; }
        public bool IsNullOrEmpty => string.IsNullOrEmpty(Value);
        public GString Trimmed => new GString(Value?.Trim());

        public string Trim() => ToString().Trim();

        public static string Left(string value, int length) => value != null && value.Length > length ? value.Substring(0, length) : value;

        public override string ToString() => Value ?? "";

        object IGDbType.DbValue => Value;
        void IGDbType.SetDbValue(object value) => Value = value?.ToString();

        public static implicit operator GString(string value) => new GString(value);
        public static implicit operator string(GString value) => value?.Value;
    }

    public class GInt16 : IGDbType
    {
        internal short? hodnota;

        public GInt16(int value)
        {
            hodnota = checked((short)value);
        }

        private GInt16()
        {
        }

        public static GInt16 Null => new GInt16();

        public bool IsNull => hodnota == null;

        public override string ToString() => hodnota?.ToString() ?? "";

        object IGDbType.DbValue => hodnota;
        void IGDbType.SetDbValue(object value) => hodnota = value == null ? null : Convert.ToInt16(value);

        public static implicit operator GInt16(int value) => new GInt16(value);

        public static GInt16 operator +(GInt16 left, GInt16 right) => left.IsNull || right.IsNull ? Null : new GInt16(left.hodnota.Value + right.hodnota.Value);
    }

    public class GInt32 : IGDbType
    {
        private int? hodnota;

        public GInt32()
        {
        }

        public GInt32(int value)
        {
            hodnota = value;
        }

        public static GInt32 Null => new GInt32();

        public bool IsNull => hodnota == null;
        public int Value => hodnota.Value;

        public override string ToString() => hodnota?.ToString() ?? "";

        object IGDbType.DbValue => hodnota;
        void IGDbType.SetDbValue(object value) => hodnota = value == null ? null : Convert.ToInt32(value);

        public static implicit operator GInt32(int value) => new GInt32(value);
        public static implicit operator GInt32(GInt16 value) => value == null ? null : new GInt32 { hodnota = value.hodnota };
    }

    public class GDecimal : IGDbType
    {
        private decimal? hodnota;

        public GDecimal(decimal value)
        {
            hodnota = value;
        }

        object IGDbType.DbValue => hodnota;
        void IGDbType.SetDbValue(object value) => hodnota = value == null ? null : Convert.ToDecimal(value);
    }

    public class GDate : IGDbType
    {
        private DateTime? hodnota;

        public GDate()
        {
        }

        public GDate(DateTime value)
        {
            hodnota = value.Date;
        }

        public static GDate MinValue => new GDate(new DateTime(1753, 1, 1));
        public static GDate MaxValue => new GDate(new DateTime(9999, 12, 31));

        public DateTime Value => hodnota.Value;

        object IGDbType.DbValue => hodnota == null ? null : DateOnly.FromDateTime(hodnota.Value);
        void IGDbType.SetDbValue(object value) => hodnota = value is DateOnly d ? d.ToDateTime(TimeOnly.MinValue) : (DateTime?)value;
    }

    public class GDateTime : IGDbType
    {
        private DateTime? hodnota;

        public GDateTime()
        {
        }

        public GDateTime(DateTime value)
        {
            Value = value;
        }

        public bool IsNull => hodnota == null;

        public DateTime Value
        {
            get => hodnota.Value;
            set => hodnota = DateTime.SpecifyKind(value, DateTimeKind.Unspecified);
        }

        public override string ToString() => hodnota?.ToString("s") ?? "";

        object IGDbType.DbValue => hodnota;
        void IGDbType.SetDbValue(object value) => hodnota = (DateTime?)value;

        public static implicit operator GDateTime(DateTime value) => new GDateTime(value);
    }

    public class GBoolean : IGDbType
    {
        private bool? hodnota;

        object IGDbType.DbValue => hodnota;
        void IGDbType.SetDbValue(object value) => hodnota = (bool?)value;

        public static implicit operator GBoolean(bool value) => new GBoolean { hodnota = value };
        public static implicit operator bool(GBoolean value) => value?.hodnota == true;
    }

    /// <summary>
    /// Výjimka aplikace: text zprávy detailCode z textů aplikace, doplněný argumenty; výjimka v argumentech je vnitřní
    /// </summary>
    public class GException : Exception
    {
        public GException(int messageCode, int detailCode, params object[] args)
            : base(GResources.Format(detailCode, args), args?.OfType<Exception>().FirstOrDefault())
        {
        }
    }

    public class GNonFatalException : GException
    {
        public GNonFatalException(int messageCode, int detailCode, params object[] args) : base(messageCode, detailCode, args)
        {
        }
    }

    /// <summary>
    /// Texty zpráv aplikace: soubory *.texts vedle programu, řádky "id=text"
    /// </summary>
    public static class GResources
    {
        private static readonly Lazy<Dictionary<int, string>> texty = new Lazy<Dictionary<int, string>>(() =>
            Directory.GetFiles(AppContext.BaseDirectory, "*.texts")
                .SelectMany(File.ReadAllLines)
                .Select(r => r.Split('=', 2))
                .Where(r => r.Length == 2 && int.TryParse(r[0], out _))
                .ToDictionary(r => int.Parse(r[0]), r => r[1]));

        public static string GetResourceText(int resourceId) => texty.Value.TryGetValue(resourceId, out string text) ? text : "[" + resourceId + "] {0}";

        internal static string Format(int resourceId, object[] args) =>
            string.Format(CultureInfo.CurrentCulture, GetResourceText(resourceId), (args ?? Array.Empty<object>()).Select(a => a is Exception e ? e.Message : a).Concat(new object[] { "", "", "" }).ToArray());
    }

    /// <summary>
    /// Tabulka datové sady s klíčem jako v databázi (klíč se nastaví při naplnění)
    /// </summary>
    public class GDataTable : DataTable
    {
        internal readonly string[] Klic;

        public GDataTable(string tableName, params string[] klic) : base(tableName)
        {
            Klic = klic;
        }
    }
}

namespace Telvovio.General.GeneratedBy
{
    public interface GALServerGenerator470
    {
    }

    public interface GALServerGenerator482
    {
    }
}

namespace Telvovio.General.ApplicationInterface
{
    public interface IGAppLogic
    {
    }
}
