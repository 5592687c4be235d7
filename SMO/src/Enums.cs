namespace SMO
{
    /// <summary>Kinds of group nodes; the name is the node's text.</summary>
    public enum TreeNodeType
    {
        Tables,
        Views,
        StoredProcedures,
        Functions,
        Columns,
        ForeignKeys,
        Triggers,
        Indexes
    }

    /// <summary>The statement a foreign key error comes from; the name is written into the exception mapping.</summary>
    public enum FkKeyword
    {
        Insert,
        Update,
        Delete
    }
}
