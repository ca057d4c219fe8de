namespace Veltelio.Postprocessor.Controls.MessageView
{
  /// <summary>
  /// вид ячейки-ссылки на справку: рисует картинку ячейки по центру, без подчёркнутого текста ссылки
  /// </summary>
  public class LinkedImage : SourceGrid.Cells.Views.Cell
  {
  }
}
