/// <summary>
/// Holds a fixed list of error messages indexed by id and formats one as "error id:message:text".
/// For example, Get(3, "x") gives "error 3:" plus message 3 and ":x", and Get(id) leaves a trailing
/// colon. An id outside 0 to 4 makes the list indexer throw ArgumentOutOfRangeException.
/// </summary>
internal static class ErrorList
{
    private static System.Collections.Generic.List<string> errors;

    static ErrorList()
    {
        errors = new System.Collections.Generic.List<string>();
        errors.Add("Нет сети"); //0
        errors.Add("Ошибка отправки запроса");//1
        errors.Add("Ошибка формирования запроса");//2
        errors.Add("Ошибка сохранения объекта XML"); //3
        errors.Add("Ошибка распаковки объекта XML"); //4
    }

    internal static string Get(int id)
    {
        return Get(id, string.Empty);
    }

    internal static string Get(int id, string text)
    {
        return
            string.Format("error {0}:{1}:{2}", id, errors[id],
                          text);
    }
}
