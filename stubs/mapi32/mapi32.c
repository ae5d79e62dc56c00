/*
 * Stand-in for the mail client behind Simple MAPI's MAPISendMail (MAPI32.DLL), which only
 * Windows has. Instead of opening a compose window it prints the message it is handed:
 * the recipients, the subject, each attachment's path and the body, and reports success.
 * Built as libMAPI32.DLL.so beside WCLogView.exe, where Mono looks for MAPI32.DLL.
 * The structs follow Simple MAPI's layout: ULONG is a 32-bit int, strings are pointers.
 */
#include <stdint.h>
#include <stdio.h>

typedef struct {
	uint32_t ulReserved;
	uint32_t ulRecipClass;
	char *lpszName;
	char *lpszAddress;
	uint32_t ulEIDSize;
	void *lpEntryID;
} MapiRecipDesc;

typedef struct {
	uint32_t ulReserved;
	uint32_t flFlags;
	uint32_t nPosition;
	char *lpszPathName;
	char *lpszFileName;
	void *lpFileType;
} MapiFileDesc;

typedef struct {
	uint32_t ulReserved;
	char *lpszSubject;
	char *lpszNoteText;
	char *lpszMessageType;
	char *lpszDateReceived;
	char *lpszConversationID;
	uint32_t flFlags;
	MapiRecipDesc *lpOriginator;
	uint32_t nRecipCount;
	MapiRecipDesc *lpRecips;
	uint32_t nFileCount;
	MapiFileDesc *lpFiles;
} MapiMessage;

uint32_t MAPISendMail(uintptr_t lhSession, uintptr_t ulUIParam, MapiMessage *lpMessage, uint32_t flFlags, uint32_t ulReserved)
{
	uint32_t i;

	for (i = 0; i < lpMessage->nRecipCount; i++)
		printf("To: %s <%s>\n", lpMessage->lpRecips[i].lpszName, lpMessage->lpRecips[i].lpszAddress);
	printf("Subject: %s\n", lpMessage->lpszSubject);
	for (i = 0; i < lpMessage->nFileCount; i++)
		printf("Attachment: %s\n", lpMessage->lpFiles[i].lpszPathName);
	printf("\n%s\n", lpMessage->lpszNoteText);
	fflush(stdout);
	return 0;
}
