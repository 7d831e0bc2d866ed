/*
 * Defines a DataSet of four fixed-schema tables, each built by a generic base table from a list of
 * column name and type pairs given in column order. Each table class overrides NewRowFromBuilder
 * so that DataTable creates rows of its own row class, and its New...Row method casts the result
 * of NewRow to that class. The row classes wrap each column in a typed property that casts the
 * stored object, so reading a column that still holds DBNull throws InvalidCastException.
 * ContentLength and ThumbnailFileName are the only columns with an IsNull test.
 */
namespace Bridarex {
	using System;
	using System.Data;

	/// <summary>
	/// Typed data set behind the subject grid, the resume file and the ascii art index. The column
	/// order is fixed: the art category grid takes column 0 as its check box, and
	/// VipBrowser.selectedThread copies a subject row by ordinal.
	/// </summary>
	public class VipDataSet : DataSet {
		/// <summary>
		/// Tables are added in this order, so Tables[0] is SubjectTable and Tables[3] is
		/// AsciiArtFileTable. The properties below find them by name instead, so they depend only
		/// on the name each table passes to its base constructor.
		/// </summary>
		public VipDataSet() {
			this.DataSetName = "VipDataSet";
			this.Tables.Add(new SubjectTableDataTable());
			this.Tables.Add(new ResumeTableDataTable());
			this.Tables.Add(new AsciiArtCategoryTableDataTable());
			this.Tables.Add(new AsciiArtFileTableDataTable());
		}

		/// <summary>
		/// DataTableCollection gives null for a name it does not hold, and the cast passes that
		/// null on, so this returns null once the table has been removed.
		/// </summary>
		public SubjectTableDataTable SubjectTable {
			get { return (SubjectTableDataTable)this.Tables["SubjectTable"]; }
		}

		public ResumeTableDataTable ResumeTable {
			get { return (ResumeTableDataTable)this.Tables["ResumeTable"]; }
		}

		public AsciiArtCategoryTableDataTable AsciiArtCategoryTable {
			get { return (AsciiArtCategoryTableDataTable)this.Tables["AsciiArtCategoryTable"]; }
		}

		public AsciiArtFileTableDataTable AsciiArtFileTable {
			get { return (AsciiArtFileTableDataTable)this.Tables["AsciiArtFileTable"]; }
		}

		/// <summary>
		/// A table whose rows are of type TRow, so Select results can be cast to TRow arrays.
		/// </summary>
		public abstract class TypedTable<TRow> : DataTable where TRow : DataRow {
			/// <param name="columns">Pairs of column name and column type, in column order.</param>
			protected TypedTable(string tableName, params object[] columns) : base(tableName) {
				// Reads the array two items at a time: ("FileName", typeof(string),
				// "ContentLength", typeof(int)) gives FileName at ordinal 0 and ContentLength at
				// ordinal 1. An odd-length array throws IndexOutOfRangeException at its last name,
				// and an item of the wrong kind throws InvalidCastException.
				for(int i = 0; i < columns.Length; i += 2) {
					this.Columns.Add((string)columns[i], (Type)columns[i + 1]);
				}
			}

			/// <summary>
			/// Rows.Count still counts rows marked Deleted until AcceptChanges removes them. The
			/// indexer returns such a row, but its values can no longer be read.
			/// </summary>
			public int Count {
				get { return this.Rows.Count; }
			}

			public TRow this[int index] {
				get { return (TRow)this.Rows[index]; }
			}

			/// <summary>
			/// Tells DataTable which row class this table holds, so it must match what
			/// NewRowFromBuilder returns in each subclass.
			/// </summary>
			protected override Type GetRowType() {
				return typeof(TRow);
			}
		}

		/// <summary>
		/// Fifteen columns. Adding or moving one changes the ordinal of every column after it.
		/// Check has no typed property on SubjectTableRow, so it can only be reached through the
		/// row's indexer.
		/// </summary>
		public class SubjectTableDataTable : TypedTable<SubjectTableRow> {
			public SubjectTableDataTable() : base("SubjectTable",
				"Number", typeof(int), "Check", typeof(bool), "State", typeof(byte[]), "Title", typeof(string),
				"ResCount", typeof(int), "ConvertResCount", typeof(int), "NewResCount", typeof(int), "Rate", typeof(decimal),
				"LastDownload", typeof(DateTime), "LastModified", typeof(DateTime), "Since", typeof(DateTime),
				"Host", typeof(string), "SubjectKey", typeof(string), "ThreadKey", typeof(string), "StateType", typeof(string)) {
			}

			/// <summary>
			/// NewRow gives a detached row whose columns hold DBNull, since none has a default
			/// value, so any typed getter called before its setter throws. The row joins the table
			/// only through AddSubjectTableRow.
			/// </summary>
			public SubjectTableRow NewSubjectTableRow() {
				return (SubjectTableRow)this.NewRow();
			}

			/// <summary>
			/// Rows.Add throws ArgumentException if the row already belongs to this table or to
			/// another one.
			/// </summary>
			public void AddSubjectTableRow(SubjectTableRow row) {
				this.Rows.Add(row);
			}

			/// <summary>
			/// DataTable calls this for every row it creates, including rows it makes itself while
			/// reading XML. Returning SubjectTableRow here is what lets NewSubjectTableRow and the
			/// indexer cast their results.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
				return new SubjectTableRow(builder);
			}
		}

		public class ResumeTableDataTable : TypedTable<ResumeTableRow> {
			/// <summary>
			/// ContentLength may be left as DBNull, so test it with IsContentLengthNull before
			/// using the getter.
			/// </summary>
			public ResumeTableDataTable() : base("ResumeTable",
				"FileName", typeof(string), "ContentLength", typeof(int), "LastModified", typeof(DateTime)) {
			}

			public ResumeTableRow NewResumeTableRow() {
				return (ResumeTableRow)this.NewRow();
			}

			public void AddResumeTableRow(ResumeTableRow row) {
				this.Rows.Add(row);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
				return new ResumeTableRow(builder);
			}
		}

		public class AsciiArtCategoryTableDataTable : TypedTable<AsciiArtCategoryTableRow> {
			public AsciiArtCategoryTableDataTable() : base("AsciiArtCategoryTable",
				"Check", typeof(bool), "CategoryName", typeof(string), "CategoryPath", typeof(string), "FileCount", typeof(int)) {
			}

			public AsciiArtCategoryTableRow NewAsciiArtCategoryTableRow() {
				return (AsciiArtCategoryTableRow)this.NewRow();
			}

			public void AddAsciiArtCategoryTableRow(AsciiArtCategoryTableRow row) {
				this.Rows.Add(row);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
				return new AsciiArtCategoryTableRow(builder);
			}
		}

		public class AsciiArtFileTableDataTable : TypedTable<AsciiArtFileTableRow> {
			/// <summary>
			/// ThumbnailFileName may be left as DBNull, so test it with IsThumbnailFileNameNull
			/// before using the getter.
			/// </summary>
			public AsciiArtFileTableDataTable() : base("AsciiArtFileTable",
				"CategoryName", typeof(string), "CategoryPath", typeof(string), "TextFileName", typeof(string),
				"ThumbnailFileName", typeof(string), "PasteCount", typeof(int)) {
			}

			public AsciiArtFileTableRow NewAsciiArtFileTableRow() {
				return (AsciiArtFileTableRow)this.NewRow();
			}

			public void AddAsciiArtFileTableRow(AsciiArtFileTableRow row) {
				this.Rows.Add(row);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
				return new AsciiArtFileTableRow(builder);
			}
		}

		public class SubjectTableRow : DataRow {
			internal SubjectTableRow(DataRowBuilder builder) : base(builder) {
			}

			/// <summary>
			/// Each getter unboxes or casts the stored object, so a column still holding DBNull
			/// throws InvalidCastException instead of giving 0 or null.
			/// </summary>
			public int Number { get { return (int)this["Number"]; } set { this["Number"] = value; } }
			public byte[] State { get { return (byte[])this["State"]; } set { this["State"] = value; } }
			public string Title { get { return (string)this["Title"]; } set { this["Title"] = value; } }
			public int ResCount { get { return (int)this["ResCount"]; } set { this["ResCount"] = value; } }
			public int ConvertResCount { get { return (int)this["ConvertResCount"]; } set { this["ConvertResCount"] = value; } }
			public int NewResCount { get { return (int)this["NewResCount"]; } set { this["NewResCount"] = value; } }
			public decimal Rate { get { return (decimal)this["Rate"]; } set { this["Rate"] = value; } }
			public DateTime LastDownload { get { return (DateTime)this["LastDownload"]; } set { this["LastDownload"] = value; } }
			public DateTime LastModified { get { return (DateTime)this["LastModified"]; } set { this["LastModified"] = value; } }
			public DateTime Since { get { return (DateTime)this["Since"]; } set { this["Since"] = value; } }
			public string Host { get { return (string)this["Host"]; } set { this["Host"] = value; } }
			public string SubjectKey { get { return (string)this["SubjectKey"]; } set { this["SubjectKey"] = value; } }
			public string ThreadKey { get { return (string)this["ThreadKey"]; } set { this["ThreadKey"] = value; } }
			public string StateType { get { return (string)this["StateType"]; } set { this["StateType"] = value; } }
		}

		public class ResumeTableRow : DataRow {
			internal ResumeTableRow(DataRowBuilder builder) : base(builder) {
			}

			public string FileName { get { return (string)this["FileName"]; } set { this["FileName"] = value; } }
			public int ContentLength { get { return (int)this["ContentLength"]; } set { this["ContentLength"] = value; } }
			public DateTime LastModified { get { return (DateTime)this["LastModified"]; } set { this["LastModified"] = value; } }

			/// <summary>
			/// Call this before reading ContentLength, because the getter's (int) unboxing throws
			/// on DBNull.
			/// </summary>
			public bool IsContentLengthNull() {
				return this.IsNull("ContentLength");
			}
		}

		public class AsciiArtCategoryTableRow : DataRow {
			internal AsciiArtCategoryTableRow(DataRowBuilder builder) : base(builder) {
			}

			public bool Check { get { return (bool)this["Check"]; } set { this["Check"] = value; } }
			public string CategoryName { get { return (string)this["CategoryName"]; } set { this["CategoryName"] = value; } }
			public string CategoryPath { get { return (string)this["CategoryPath"]; } set { this["CategoryPath"] = value; } }
			public int FileCount { get { return (int)this["FileCount"]; } set { this["FileCount"] = value; } }
		}

		public class AsciiArtFileTableRow : DataRow {
			internal AsciiArtFileTableRow(DataRowBuilder builder) : base(builder) {
			}

			public string CategoryName { get { return (string)this["CategoryName"]; } set { this["CategoryName"] = value; } }
			public string CategoryPath { get { return (string)this["CategoryPath"]; } set { this["CategoryPath"] = value; } }
			public string TextFileName { get { return (string)this["TextFileName"]; } set { this["TextFileName"] = value; } }
			public string ThumbnailFileName { get { return (string)this["ThumbnailFileName"]; } set { this["ThumbnailFileName"] = value; } }
			public int PasteCount { get { return (int)this["PasteCount"]; } set { this["PasteCount"] = value; } }

			/// <summary>
			/// The (string) cast in the getter does not turn DBNull into null; it throws, which is
			/// why this test is needed first.
			/// </summary>
			public bool IsThumbnailFileNameNull() {
				return this.IsNull("ThumbnailFileName");
			}
		}
	}
}
