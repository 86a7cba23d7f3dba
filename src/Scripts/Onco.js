// Client helpers named by the script attributes that the pages and controls add.
function OnlyNumber(e) { var k = e.which || e.keyCode; return k < 32 || (k >= 48 && k <= 57); }
function CurrencyMask(box, e) { var k = e.which || e.keyCode; return k < 32 || (k >= 48 && k <= 57) || k == 44 || k == 46; }
function DateMask(box, e) {
    var k = e.which || e.keyCode;
    if (k < 32) return true;
    // A selection is typed over, so its characters don't count.
    if (k < 48 || k > 57 || box.value.length - (box.selectionEnd - box.selectionStart) >= 10) return false;
    if (box.selectionStart == box.selectionEnd && (box.value.length == 2 || box.value.length == 5)) box.value += '/';
    return true;
}
function fnValidaData(box, e) {
    if (box.value == '') return;
    var p = box.value.split('/'), d = new Date(p[2], p[1] - 1, p[0]);
    if (p.length != 3 || d.getDate() != +p[0] || d.getMonth() != p[1] - 1) { alert('Data inválida: ' + box.value); box.value = ''; }
}
function BlockBackSpace(box, e) { if ((e.which || e.keyCode) == 8) e.preventDefault(); }
function JumpNext(max, id, tab, form) {
    var box = document.getElementById(id);
    if (box.value.length < +max) return;
    var next = document.querySelector('[tabindex="' + (+tab + 1) + '"]');
    if (next) next.focus();
}
function CheckAll(all, gridId) {
    var boxes = document.getElementById(gridId).querySelectorAll('input[type=checkbox]');
    for (var i = 0; i < boxes.length; i++) boxes[i].checked = all.checked;
}
