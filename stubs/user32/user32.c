/* Stand-in for the two Windows cursor calls of user32.dll that the SDK makes: it holds one cursor position. */
typedef struct { int x; int y; } POINT;

static POINT cursor;

int GetCursorPos(POINT *point)
{
	*point = cursor;
	return 1;
}

int SetCursorPos(int x, int y)
{
	cursor.x = x;
	cursor.y = y;
	return 1;
}
