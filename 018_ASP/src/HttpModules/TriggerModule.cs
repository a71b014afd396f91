namespace HttpModules
{
    /// <summary>
    /// The translation the ticket content designer (018 Default.aspx.cs) calls under this name; the module itself is
    /// lost: it hands on to the project's translation, GARTATRO.Tr.Do, which the same page calls beside it.
    /// </summary>
    public static class TriggerModule
    {
        public static string Translate(string text)
        {
            return GARTATRO.Tr.Do(text);
        }
    }
}
